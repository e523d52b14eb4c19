using System;
using LanvoBex.Mobile.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.User
{
    /// <summary>
    /// The point history of the signed-in user.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IntegralDetailPage : ContentPage
    {
        public IntegralDetailPage(Action backCallback = null)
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
