using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Sedo;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.Common
{
    /// <summary>
    /// What a product detail or product edit screen is opened for: the product, the customer and
    /// distributor of the bill, and the bill's kind and settings.
    /// </summary>
    public class ProductArgument
    {
        public long CompanyId { get; set; }

        public long DistributorId { get; set; }

        public long BranchId { get; set; }

        public long CustomerId { get; set; }

        public long ProductId { get; set; }

        public string BillType { get; set; }

        public BusinessLineEnum BusinessLine { get; set; }

        public bool IsFromBill { get; set; }

        public long? BillId { get; set; }

        public OrderTypeEnum OrderType { get; set; }

        public OrderItemType OrderItemType { get; set; }

        public long? ChannelTypeId { get; set; }

        public bool IsPurchaseFifo { get; set; }

        public bool IsForceLockPriceOrder { get; set; }

        public bool IsDistributorBatch { get; set; }

        public long PickSedoId { get; set; }

        public long? PickSaleOrderId { get; set; }

        public long AdditionalId { get; set; }

        public bool IsNeedCheckStock { get; set; }

        public bool IsSaleReturn { get; set; }

        public SedoProductBindType BindType { get; set; } = SedoProductBindType.NoShare;
    }
}
