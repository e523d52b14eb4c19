/*
 * Specialises the shared product edit view model by forwarding each constructor argument unchanged
 * and fixing the base's last three parameters to 0, false and the StockApply bind type.
 */
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Sedo;

namespace LanvoBex.Mobile.Core.ViewModels.Purchase
{
    public class ProductModifyViewModel : ProductModifyBaseViewModel
    {

        public ProductModifyViewModel(long customerId, long productId, long distributorId, long companyId, long branchId, OrderTypeEnum orderType, BusinessLineEnum businessLine, OrderItemType orderItemType,  bool isSalesReturn, bool isNeedCheckStock, long? billId, long? channelTypeId) : base(customerId, productId, distributorId, companyId, branchId, orderType, businessLine, orderItemType, isSalesReturn, isNeedCheckStock, billId, channelTypeId, 0, false, SedoProductBindType.StockApply)
        {
        }
    }
}
