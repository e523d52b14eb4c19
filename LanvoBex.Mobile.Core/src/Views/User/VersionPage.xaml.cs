using System;
using LanvoBex.Mobile.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.User
{
    /// <summary>
    /// The installed version and the check for a newer one.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VersionPage : ContentPage
    {
        public VersionPage(Action backCallback = null)
        {
            InitializeComponent();

            // In landscape the page is a detail beside the list; going back tells the list.
            if (backCallback != null && BindingContext is ViewModelBase viewModel)
            {
                viewModel.DetailPagePoped += (sender, args) => backCallback.Invoke();
            }
        }
    }
}
