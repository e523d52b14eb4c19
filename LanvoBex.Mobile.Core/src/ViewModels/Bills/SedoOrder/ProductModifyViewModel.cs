/*
 * Extends the shared product-modify view model by turning on IsOpenPurchaseOrder in both
 * constructors and adding a bindable IsPurchaseGift flag.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Sedo;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder;

public class ProductModifyViewModel : ProductModifyBaseViewModel
{
    private bool _isPurchaseGift;
    /// <summary>
    /// Passes every argument to the base unchanged; bindType defaults to ReturnProduct when it is
    /// omitted.
    /// </summary>
    public ProductModifyViewModel(long customerId, long productId, long distributorId, long companyId, long branchId, OrderTypeEnum orderType, BusinessLineEnum businessLineEnum, OrderItemType orderItemType,
        bool isSaleReturn, bool isNeedCheckStock, long? billId, long? channelTypeId, long fullGiftId, bool isDistributorBatch, SedoProductBindType bindType = SedoProductBindType.ReturnProduct) :
        base(customerId, productId, distributorId, companyId, branchId, orderType, businessLineEnum, orderItemType, isSaleReturn, isNeedCheckStock, billId, channelTypeId, fullGiftId, isDistributorBatch, bindType)
    {
        // Set after the base constructor finishes, so this value wins over any value the base
        // constructor assigns.
        IsOpenPurchaseOrder = true;
    }

    /// <summary>
    /// Opened from a product's detail page: the product, customer and bill come from the argument.
    /// </summary>
    public ProductModifyViewModel(ProductArgument arg) : base(arg)
    {
        IsOpenPurchaseOrder = true;
    }

    /// <summary>
    /// Only stored and raised through SetProperty here; nothing in this class reads it.
    /// </summary>
    public bool IsPurchaseGift
    {
        get => _isPurchaseGift;
        set => SetProperty(ref _isPurchaseGift, value);
    }
}
