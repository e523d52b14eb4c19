/*
 * Flattens one sale-order line from either of two detail DTOs into display properties and works
 * out the line amount from price, quantity, discount and gift status.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.SaleOrder;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.Order.SubViewModels
{
    public class OrderItemDetailViewModel : ViewModelBase
    {

        public long BillId { get; set; }

        public int SNo { get; set; }

        public long WareHouseId { get; set; }

        public string WareHouseName { get; set; }

        public long ProdId { get; set; }

        public string ProdCode { get; set; }

        public string ProdName { get; set; }

        /// <summary>
        /// The empty-string fallback matters for items built from SaleOrderDetlQueryRetDto, because
        /// that constructor leaves ProdName null.
        /// </summary>
        public string Title => ProdName ?? "";

        public long ItemTypeId { get; set; }

        public bool IsGiven { get; set; }
        public string ProdBarCode { get; set; }

        public decimal Quantity { get; set; }

        public decimal Price { get; set; }

        /// <summary>
        /// Gift lines count as zero whatever their price. Other lines are price times quantity less
        /// the line discount, for example 12.5 × 4 − 5 = 45. The value is recomputed on every read.
        /// </summary>
        public decimal SubTotal
        {
            get
            {
                if (IsGiven)
                    return 0;

                return (Price * Quantity) - DiscountAmount;
            }
        }

        public long ProdSpecId { get; set; }

        public string ProdSpecName { get; set; }

        public long UnitId { get; set; }

        public string UnitName { get; set; }

        public string ProdPhotoUrl { get; set; }

        public string ProdPhotoFullUrl { get; set; }

        public decimal DiscountAmount { get; set; }

        //最小条码
        public string ProdMinBarCode { get; set; }
        //最小单位数量
        public decimal MinUnitQty { get; set; }
        //基本单位数量
        public decimal BaseUnitQty { get; set; }

        /// <summary>
        /// Copies the full set of fields, including names, bar codes, spec and unit. IsGiven is
        /// true when ItemTypeId equals the Gift item type.
        /// </summary>
        public OrderItemDetailViewModel(SaleOrderMobileDetlRetDto dto)
        {
            BillId = dto.BillId;
            SNo = dto.SNo;
            WareHouseId = dto.WareHouseId;
            WareHouseName = dto.WareHouseName;
            ProdId = dto.ProdId;
            ProdCode = dto.ProdCode;
            ProdName = dto.ProdName;
            ItemTypeId = dto.ItemTypeId;
            IsGiven = dto.ItemTypeId == (long)SalesOrderItemTypeEnum.Gift;
            ProdBarCode = dto.ProdBarCode;
            Quantity = dto.Quantity;
            MinUnitQty = dto.MinUnitQty;
            BaseUnitQty = dto.BaseUnitQty;
            Price = dto.Price;
            ProdSpecId = dto.ProdSpecId;
            ProdSpecName = dto.ProdSpecName;
            UnitId = dto.UnitId;
            UnitName = dto.UnitName;
            ProdPhotoUrl = dto.ProdPhotoUrl;
            ProdPhotoFullUrl = dto.ProdPhotoFullUrl;
            DiscountAmount = dto.DiscountAmount;
            ProdMinBarCode = dto.ProdMinBarCode;
        }

        /// <summary>
        /// Copies only ids, quantities, price, photo URL and discount. Names, bar codes, spec and
        /// unit fields keep their defaults of null or zero.
        /// </summary>
        public OrderItemDetailViewModel(SaleOrderDetlQueryRetDto dto)
        {
            BillId = dto.BillId;
            SNo = dto.SNo;
            WareHouseId = dto.WareHouseId;
            ProdId = dto.ProdId;
            ProdCode = dto.ProdCode;
            ItemTypeId = dto.ItemTypeId;
            IsGiven = dto.ItemTypeId == (long)SalesOrderItemTypeEnum.Gift;
            Quantity = dto.Quantity;
            MinUnitQty = dto.MinUnitQty;
            BaseUnitQty = dto.BaseUnitQty;
            Price = dto.Price;
            ProdPhotoFullUrl = dto.ProdPhotoFullUrl;
            DiscountAmount = dto.DiscountAmount;
        }
    }
}
