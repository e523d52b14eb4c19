/*
 * Opens the product web list full screen with an AI-order view model. The base constructor calls
 * the CreateViewModel override, so the page's Source comes from AIOrderProductViewModel.
 */
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Product.Web;
using LanvoBex.Mobile.Data.Models.Sedo;

namespace LanvoBex.Mobile.Core.Views.Product.Web
{
    public class AIOrderWebPage : ProductWebListPage
    {
        /// <summary>
        /// Hides the status bar and toolbar, keeps the progress indicator visible, and resizes the
        /// page when the keyboard opens.
        /// </summary>
        public AIOrderWebPage(BillConfig billConfig, OrderItemType orderItemType = OrderItemType.None, bool isLocal = true)
            : base(
                billConfig,
                new Config()
                {
                    ShowStatusBar = false,
                    ShowToolbar = false,
                    IsHideProgress = false,
                    ResizeOnKeyboard = true
                },
                orderItemType,
                isLocal)
        {

        }

        protected override ProductWebListViewModel CreateViewModel(BillConfig billConfig, OrderItemType orderItemType = OrderItemType.None, bool isLocal = true)
        {
            return new AIOrderProductViewModel(billConfig, orderItemType, isLocal);
        }
    }
}
