/*
 * Declares a popup base typed to a PurchaseOrderDto result, adding no behavior beyond the
 * inherited ResultPopup.
 */
using LanvoBex.Mobile.Data.Models.Sedo.PurchaseOrder;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;
using Xamarin.CommunityToolkit.ObjectModel;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder.PurchaseOrder
{
    public class SelectPurchaseOrderPopupBase : ResultPopup<PurchaseOrderDto>
    {
        /// <summary>
        /// Only calls the parameterless base constructor and does no setup of its own.
        /// </summary>
        public SelectPurchaseOrderPopupBase() : base()
        {

        }
    }
}
