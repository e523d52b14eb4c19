using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.SaleOrder
{
    /// <summary>
    /// This is the detail row returned for editing. It implements IWarehouseDto, so code written
    /// against that interface can read and set its warehouse fields.
    /// </summary>
    public class SaleOrderDetlEditRetDto : IWarehouseDto
    {
        /// <summary>
        /// Unlike the create DTO, this id is non-nullable, so a row returned for editing always
        /// deserializes with a numeric id, using 0 if the id is missing.
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// This is the owning order's id, and it uses 0 when absent from the JSON.
        /// </summary>
        public long BillId { get; set; }

        /// <summary>
        /// 仓库ID
        /// </summary>
        public long WareHouseId { get; set; }

        /// <summary>
        /// 仓库名称
        /// </summary>
        public string WareHouseName { get; set; }

        /// <summary>
        /// 商品ID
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
        /// 商品规格
        /// </summary>
        public string ProdSpecName { get; set; }

        /// <summary>
        /// 计量方式 0：计件，1：计重
        /// </summary>
        public bool ProdIsWeight { get; set; }

        /// <summary>
        /// 计量方式
        /// </summary>
        public string ProdIsWeightDesc { get; set; }

        /// <summary>
        /// 物料类型
        /// </summary>
        public long ItemTypeId { get; set; }

        /// <summary>
        /// 物料类型名称
        /// </summary>
        public string ItemTypeName { get; set; }

        /// <summary>
        /// 含税单价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 单位ID
        /// </summary>
        public long UnitId { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// This is nullable, unlike Quantity. A missing value stays null and is not treated as zero
        /// remaining.
        /// </summary>
        public decimal? RemainQty { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 最小单位ID
        /// </summary>
        public long MinUintId { get; set; }

        /// <summary>
        /// 最小单位名称
        /// </summary>
        public string MinUnitName { get; set; }

        /// <summary>
        /// 最小单位数量
        /// </summary>
        public decimal MinUnitQty { get; set; }

        /// <summary>
        /// 基本单位数量
        /// </summary>
        public decimal BaseUnitQty { get; set; }

        /// <summary>
        /// 重量
        /// </summary>
        public decimal Weight { get; set; }

        /// <summary>
        /// 重量转换因子
        /// </summary>
        public decimal WgtFactor { get; set; }

        /// <summary>
        /// 税率ID
        /// </summary>
        public long TaxRateId { get; set; }

        /// <summary>
        /// 税率
        /// </summary>
        public string TaxRateName { get; set; }

        /// <summary>
        /// 不含税单价
        /// </summary>
        public decimal NoTaxPrice { get; set; }

        /// <summary>
        /// 不含税金额
        /// </summary>
        public decimal NoTaxAmount { get; set; }

        /// <summary>
        /// 增值金额
        /// </summary>
        public decimal GiveAmount { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 商品单位管理信息
        /// </summary>
        public List<ProductUnitItemDto> Units { get; set; }

        /// <summary>
        /// 历史售价
        /// </summary>
        public decimal? HistoryPrice { get; set; }

        /// <summary>
        /// 历史售价单位
        /// </summary>
        public string HistoryUnitName { get; set; }
        /// <summary>
        /// This is the unit id paired with HistoryUnitName. It is null when there is no history
        /// price.
        /// </summary>
        public long? HistoryUnitId { get; set; }

        /// <summary>
        /// 可用量
        /// </summary>
        public decimal? UsableQty { get; set; }

        /// <summary>
        /// 现有量
        /// </summary>
        public decimal? RealityQty { get; set; }

        /// <summary>
        /// 价格类型
        /// s标准
        /// q批发
        /// p零售
        /// </summary>
        public string PriceType { get; set; }

        /// <summary>
        /// 进价
        /// </summary>
        public decimal? ProdCost { get; set; }

        /// <summary>
        /// 最小单位库存
        /// </summary>
        public decimal? MinUsableQty { get; set; }

        /// <summary>
        /// This may be a relative path. ProdPhotoFullUrl carries the form that includes the host.
        /// </summary>
        public string ProdPhotoUrl { get; set; }

        /// <summary>
        /// This is the complete image address, so no prefix needs to be added to ProdPhotoUrl
        /// before loading it.
        /// </summary>
        public string ProdPhotoFullUrl { get; set; }

        /// <summary>
        /// 成交金额
        /// </summary>
        public decimal PayableAmount { get; set; }

        /// <summary>
        /// 折扣额
        /// </summary>
        public decimal DiscountAmount { get; set; }

        /// <summary>
        /// 商品最小库存量
        /// </summary>
        public decimal DiffMinUnitQty { get; set; }

        /// <summary>
        /// 是否参与促销赠送的商品
        /// </summary>
        public bool? IsSelectedGift { get; set; }

        /// <summary>
        /// 辅铺Id
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public long AdditionalId { get; set; }

        /// <summary>
        /// This holds the same promotion extension that is sent back in
        /// SaleOrderDetlCreateOrUpdateDto.DetailExt when the line is saved.
        /// </summary>
        public SaleOrderDetailExt DetailExt { get; set; }

        /// <summary>
        /// This holds the price-approval data of the line. Carry it over unchanged when the row is
        /// edited and saved.
        /// </summary>
        public DetailPriceApproval DetailPriceApproval { get; set; }
    }
}
