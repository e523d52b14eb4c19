using LanvoBex.Mobile.Data.Models.Sedo;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Models.SaleOrder
{
    /// <summary>
    /// JsonObject makes Newtonsoft serialize this class as an object through its properties. It
    /// also sets the member order that the mobile list expects under SaleOrderMobileDetlDtos.
    /// </summary>
    [JsonObject]
    public class SaleOrderMobileDetlRetDto
    {
        /// <summary>
        /// 销售单Id
        /// </summary>
        public long BillId { get; set; }

        /// <summary>
        /// 行序号
        /// </summary>
        public int SNo { get; set; }

        /// <summary>
        /// 仓库ID
        /// </summary>
        public long WareHouseId { get; set; }

        /// <summary>
        /// 仓库名称
        /// </summary>
        public string WareHouseName { get; set; }

        /// <summary>
        /// 商品Id
        /// </summary>
        public long ProdId { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public string ProdCode { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ProdName { get; set; }


        /// <summary>
        /// 物料类型
        /// </summary>
        public long ItemTypeId { get; set; }

        /// <summary>
        /// 是否赠品 0：非赠品，1：赠品
        /// </summary>
        public bool IsGiven { get; set; }

        /// <summary>
        /// 商品条码
        /// </summary>
        public string ProdBarCode { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// 最小单位数量
        /// </summary>
        public decimal MinUnitQty { get; set; }

        /// <summary>
        /// 基本单位数量
        /// </summary>
        public decimal BaseUnitQty { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 价格类型
        /// </summary>
        public string PriceType { get; set; }

        /// <summary>
        /// 商品规格ID
        /// </summary>
        public long ProdSpecId { get; set; }

        /// <summary>
        /// 商品规格名称
        /// </summary>
        public string ProdSpecName { get; set; }

        /// <summary>
        /// 总单位ID
        /// </summary>
        public long UnitId { get; set; }

        /// <summary>
        /// 总单位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 商品图片路径
        /// </summary>
        public string ProdPhotoUrl { get; set; }

        /// <summary>
        /// 商品图片全路径
        /// </summary>
        public string ProdPhotoFullUrl { get; set; }

        /// <summary>
        /// 折扣额
        /// </summary>
        public decimal DiscountAmount { get; set; }

        /// <summary>
        /// 商品最小单位条码
        /// </summary>
        public string ProdMinBarCode { get; set; }

        /// <summary>
        /// This flags a line the user picked as a gift. Null means the value was not supplied.
        /// </summary>
        public bool? IsSelectedGift { get; set; }

        /// <summary>
        /// This is the promotion extension for the line. The IsMiaosha property on it is always
        /// false.
        /// </summary>
        public SaleOrderDetailExt DetailExt { get; set; }

        /// <summary>
        /// This holds the price-approval data for the line and may be null.
        /// </summary>
        public DetailPriceApproval DetailPriceApproval { get; set; }
    }
}
