/*
 * Displays a caller-supplied image in the avatar control with the navigation bar hidden, and pops
 * this page when the Back handler runs.
 */
using FFImageLoading.Forms;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AvatarPage : CustomStatusBarContentPage
    {
        public AvatarPage(ImageSource source)
        {
            InitializeComponent();

            this.HideNavigationBar();

            // Assigned after InitializeComponent, because the avatar field is only set once the
            // XAML has loaded.
            avatar.Source = source;
        }

        async void Back(object sender, EventArgs e)
        {
            await NavigationHelper.PopPageAsync();
        }
    }
}
