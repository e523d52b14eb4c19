using System;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Visit;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Visit
{
    /// <summary>
    /// Photos and a remark for a sign-out outside the sign-out range; the view model uploads the
    /// photos and hands them to the callback.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignOutTakePicturePopup : PopupPage
    {
        public SignOutTakePicturePopup(string customerName, string customerCode, string customerAddress,
            AMapLocationInfo location, Action<SignOutPhotoInfo> callback, bool offline = false)
        {
            InitializeComponent();
            BindingContext = new SignOutTakePhotoViewModel(customerName, customerCode, customerAddress, location, callback, offline);
        }
    }
}
