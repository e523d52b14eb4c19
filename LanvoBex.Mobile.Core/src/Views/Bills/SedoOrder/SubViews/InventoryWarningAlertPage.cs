/*
 * Shows an alert page that lists stock-check result details in a scrolling list. The constructors
 * set the title, copy the details and choose the button layout. CreateContent then sizes the list
 * to the number of rows, up to a cap.
 */
using System.Collections.Generic;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Data.Models;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder.SubViews
{
    public class InventoryWarningAlertPage : AlertMessagePage
    {
        public List<CheckSedoOrderStockResultDetail> Details { get; set; } = new List<CheckSedoOrderStockResultDetail>();
        
        /// <summary>
        /// The base constructor always receives true; closeOutside separately decides whether a
        /// background tap or back press cancels the page.
        /// </summary>
        public InventoryWarningAlertPage(bool closeOutside = true) : base(true)
        {
            BackgroundAndBackPressToCancel = closeOutside;
        }

        public InventoryWarningAlertPage(string title, bool isHideCommitButton = false, List<CheckSedoOrderStockResultDetail> details = null, bool closeOutside = true) : this(closeOutside)
        {
            DialogTitle = title;
            // A null details argument leaves Details empty; otherwise the items are appended to
            // the page's own list.
            if (details != null)
            {
                Details.AddRange(details);
            }
            Init();
            // When hidden, only the cancel button remains and is retitled; otherwise the commit
            // button is retitled.
            if (isHideCommitButton)
            {
                HideCommitButton();
                SetCancelButtonTitle("确定", "");
            }
            else
            {
                SetCommitButtonTitle("继续审核");
            }
        }

        protected override Xamarin.Forms.View CreateContent()
        {
            BindingContext = this;
            var warningContentView = new WarningContentView();
            // Height is 50 per row plus 40, capped at 260: 3 rows give 190, 5 rows give 290, which
            // is capped to 260.
            warningContentView.Content.HeightRequest = Details.Count * 50 + 40 < 260 ? Details.Count * 50 + 40 : 260;
            warningContentView.ListView.ItemsSource = Details;
            return warningContentView;
        }
    }
}
