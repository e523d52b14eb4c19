/*
 * A popup page that asks the user to accept a privacy agreement and, depending on the privacy
 * type, a cross-border transfer consent. A checkbox can only be toggled after the user has opened
 * the matching BrowsePrivacyAgreementPage and that page's callback has marked it read, ticked it
 * and stored the returned agreement list. Agree checks the required boxes, passes the stored list
 * to the caller's callback and then closes the popup. Disagree just closes it.
 */
using System;
using System.Collections.Generic;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Data.Models.Privacy;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Privacy
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignPrivacyDialogPage : Controls.LayoutPopupPage
    {
        /// <summary>
        /// Invoked at most once, from AgreeBtn_Clicked; when null, agreeing only closes the popup.
        /// </summary>
        private Action<List<PrivacyAgreementInfoDto>> _agreePrivacyCallback;
        private IAccountService _accountService = null;
        /// <summary>
        /// Set by the privacy browse callback or by the constructor, and checked before the privacy
        /// checkbox may toggle.
        /// </summary>
        private bool _isReadedPrivacy = false;
        private bool _isReadedCrossBorder = false;
        private string _userName = string.Empty;
        private string _privacyType = string.Empty;
        /// <summary>
        /// Holds the list from whichever browse callback ran last, so reading both agreements keeps
        /// only the second list; it stays null if neither callback ran.
        /// </summary>
        private List<PrivacyAgreementInfoDto> _agreementInfos;

        /// <summary>
        /// Two-way by default, so a binding in the page's XAML can both show and change the tick
        /// state.
        /// </summary>
        public static readonly BindableProperty IsSelectedCrossBorderProperty =
             BindableProperty.Create("IsSelectedCrossBorder", typeof(bool), typeof(SignPrivacyDialogPage), defaultBindingMode: BindingMode.TwoWay);

        public bool IsSelectedCrossBorder
        {
            get { return (bool)GetValue(IsSelectedCrossBorderProperty); }
            set { SetValue(IsSelectedCrossBorderProperty, value); }
        }

        public static readonly BindableProperty IsSelectedPrivacyProperty =
            BindableProperty.Create("IsSelectedPrivacy", typeof(bool), typeof(SignPrivacyDialogPage), defaultBindingMode: BindingMode.TwoWay);

        public bool IsSelectedPrivacy
        {
            get { return (bool)GetValue(IsSelectedPrivacyProperty); }
            set { SetValue(IsSelectedPrivacyProperty, value); }
        }

        public SignPrivacyDialogPage(string userName, string privacyType, Action<List<PrivacyAgreementInfoDto>> agreePrivacyCallback = null)
        {
            InitializeComponent();
            _agreePrivacyCallback = agreePrivacyCallback;
            _userName = userName;
            _privacyType = privacyType;

            // "NotSignedPrivacy" hides the cross-border section, and AgreeBtn_Clicked then skips
            // the cross-border check.
            if (_privacyType == "NotSignedPrivacy")
            {
                CrossBorderView.IsVisible = false;
            }

            // "NotCrossBorderTransfer" treats privacy as already read and ticked, so only
            // cross-border consent remains. Any other value shows both sections with neither
            // ticked.
            if (_privacyType == "NotCrossBorderTransfer")
            {
                IsSelectedPrivacy = true;
                _isReadedPrivacy = true;
            }
        }

        private void PrivacyViewSelected_Tapped(object sender, EventArgs e)
        {
            if (!_isReadedPrivacy)
            {
                Acr.UserDialogs.UserDialogs.Instance.Toast("请先阅读隐私协议", ToastPosition.Bottom);
                return;
            }
            IsSelectedPrivacy = !IsSelectedPrivacy;
        }

        private async void PrivacyLabel_Tapped(object sender, EventArgs e)
        {
            // The browse page gets the current read flag, and the lambda runs when the user
            // confirms there.
            await NavigationHelper.PushPopupAsync(new BrowsePrivacyAgreementPage(_userName, "NotSignedPrivacy", _isReadedPrivacy, null, agreementId =>
            {
                _isReadedPrivacy = true;
                IsSelectedPrivacy = true;
                _agreementInfos = agreementId;
            }));
        }

        private async void CrossBorderTransfe_Tapped(object sender, EventArgs e)
        {
            await NavigationHelper.PushPopupAsync(new BrowsePrivacyAgreementPage(_userName, "NotCrossBorderTransfer", _isReadedCrossBorder, null, agreementId =>
            {
                _isReadedCrossBorder = true;
                IsSelectedCrossBorder = true;
                _agreementInfos = agreementId;
            }));
        }

        private void CrossBorderTransfeSelected_Tapped(object sender, EventArgs e)
        {
            if (!_isReadedCrossBorder)
            {
                Acr.UserDialogs.UserDialogs.Instance.Toast("请先阅读《跨境传输同意函》", ToastPosition.Bottom);
                return;
            }
            IsSelectedCrossBorder = !IsSelectedCrossBorder;
        }

        private void DisagreeBtn_Clicked(object sender, EventArgs e)
        {
            PopMe();
        }

        private void AgreeBtn_Clicked(object sender, EventArgs e)
        {
            // Privacy is required for every type; for "NotCrossBorderTransfer" the constructor has
            // already ticked it.
            if (!IsSelectedPrivacy)
            {
                Acr.UserDialogs.UserDialogs.Instance.Toast("请阅读隐私协议", ToastPosition.Bottom);
                return;
            }

            if (_privacyType != "NotSignedPrivacy" && !IsSelectedCrossBorder)
            {
                Acr.UserDialogs.UserDialogs.Instance.Toast("请先阅读《跨境传输同意函》", ToastPosition.Bottom);
                return;
            }

            // The callback runs before the popup is popped, so the caller receives the list while
            // this page is still on the stack.
            _agreePrivacyCallback?.Invoke(_agreementInfos);
            PopMe();
        }

        async void PopMe()
        {
            await Helpers.NavigationHelper.PopPopupAsync(true);
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true swallows the hardware back button, so only Agree or Disagree closes
            // the popup.
            return true;
        }
    }
}
