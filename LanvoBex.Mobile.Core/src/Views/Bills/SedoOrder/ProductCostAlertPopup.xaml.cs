/*
 * Shows a popup listing product names as a numbered list and passes the user's choice to a
 * callback supplied by the caller. Both buttons close the popup, but only the commit button sets
 * the flag first. The callback receives that flag when the page disappears, so cancelling or any
 * other dismissal reports false.
 */
using Rg.Plugins.Popup.Pages;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductCostAlertPopup : PopupPage
    {
        private List<string> _productNames;

        public ProductCostAlertPopup(List<string> productNames, Action<bool> continueCallback)
        {
            ProductNames = productNames;
            ContinueCallback = continueCallback;
            InitializeComponent();
        }


        private Boolean Continue { get; set; }

        private Action<bool> ContinueCallback { get; }

        public List<string> ProductNames
        {
            get { return _productNames; }
            set
            {
                _productNames = value;
                // Raises change notification for OverCostMessage, because that text is computed
                // from this list rather than stored.
                this.OnPropertyChanged("OverCostMessage");
            }
        }


        public string OverCostMessage
        {
            get
            {
                // A null list yields an empty message and zero height.
                var productMessage = ProductNames?.Select((u, i) => $"{i + 1}、{u}").ToList() ?? new List<string>();
                // Caps the label height at 10 rows of 22 units each: 3 names give 66, and 15 names
                // still give 220.
                var count = productMessage.Count > 10 ? 10 : productMessage.Count;
                ScrollLabel.HeightRequest = count * 22;
                return string.Join("\n", productMessage);
            }
        }

        void ButtonCancelClicked(object sender, EventArgs e)
        {
            Core.Helpers.NavigationHelper.PopPopupAsync(false);
        }

        void Button_Commit_OnClicked(object sender, EventArgs e)
        {
            Continue = true;
            Core.Helpers.NavigationHelper.PopPopupAsync(false);
        }

        protected override void OnDisappearing()
        {
            //回调反馈
            ContinueCallback?.Invoke(Continue);
        }
    }
}
