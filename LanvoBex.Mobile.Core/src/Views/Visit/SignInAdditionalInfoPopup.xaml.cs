using System;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Visit;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Visit
{
    /// <summary>
    /// Photos and a remark for a sign-in (required outside the sign-in range); the view model
    /// uploads the photos and hands them to the callback.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignInAdditionalInfoPopup : PopupPage
    {
        public SignInAdditionalInfoPopup(string customerName, string customerCode, string customerAddress,
            AMapLocationInfo location, Action<SignInAdditionalInfo> callback, bool inFence = false, bool offline = false)
        {
            InitializeComponent();
            BindingContext = new SignInAdditionalInfoViewModel(customerName, customerCode, customerAddress, location, callback, inFence, offline);
        }
    }
}
