/*
 * Code-behind for a page that takes its view model from the XAML binding context, initializes it
 * on load, and shows a preview popup for any tapped image.
 */
using System;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.User;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LocalImagePage : ContentPage
    {
        private readonly LocalImageViewModel _viewmodel;
        public LocalImagePage()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which sets BindingContext from the XAML; a
            // different type there throws here.
            _viewmodel = (LocalImageViewModel)BindingContext;
        }

        private async void HandlePageLoaded(object sender, EventArgs e)
        {
            await _viewmodel.InitializeAsync(null);
        }

        private async void HandleImageTappedEvent(object sender, EventArgs e)
        {
            // Tapped senders that are neither image type are ignored.
            if (sender is FFImageLoading.Forms.CachedImage image)
                await ImagePreviewPopup.Show(image.Source);
            else if (sender is Image image2)
                await ImagePreviewPopup.Show(image2.Source);
        }
    }
}
