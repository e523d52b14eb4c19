using LanvoBex.Mobile.Data.Models.Sedo.PurchaseOrder;
using LanvoBex.Mobile.Service.PurchasePurchaseService;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Views.Home;
using LanvoBex.Mobile.Data.Models.Component;
using LanvoBex.Mobile.Data.Models.Responses;
using LanvoBex.Mobile.Data.Models.Sedo.PurchaseOrderDetail;
using LanvoBex.Mobile.Data.Models.Sedo.Suppliers;
using LanvoBex.Mobile.Data.Models.Sedo.UnitRegulation;
using LanvoBex.Mobile.Data.Models.Shared;
using LanvoBex.Mobile.Service.PurchaseOrderService;
using LanvoBex.Mobile.Service.SedoSupplierService;
using LanvoBex.Mobile.Common.Models.UserProfileRole;
using Xamarin.Forms;
using LanvoBex.Mobile.Component.Bill.NewOrder;
using LanvoBex.Mobile.Data.Models.Searchs;
using LanvoBex.Mobile.Core.Views.Components.Datepicker;
using Xamarin.CommunityToolkit.ObjectModel;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder.PurchaseOrder
{
    /// <summary>
    /// Shared base for popups that let the user pick one purchase order; the generic argument fixes
    /// the result type, so the opening screen receives a PurchaseOrderDto.
    /// </summary>
    public class SelectPurchaseOrderPopupBase : ResultPopup<PurchaseOrderDto>
    {
        /// <summary>
        /// Adds no setup of its own; any construction work is left to ResultPopup.
        /// </summary>
        public SelectPurchaseOrderPopupBase() : base()
        {

        }
    }
}
