using LanvoBex.Mobile.Data.Models.Product;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Models.Sedo;

/// <summary>
/// 分公司独立客户下单详情
/// </summary>
public class SubsidiaryOrderDetailDto : BaseDto<long>
{
    /// <summary>
    /// 主表Id
    /// </summary>
    public long BillId { get; set; }

    /// <summary>
    /// 序号
    /// </summary>
    public int Sno { get; set; }

    /// <summary>
    /// 商品类型
    /// </summary>
    public int ItemType { get; set; }

    /// <summary>
    /// 商品ID
    /// </summary>
    public long ProdId { get; set; }

    /// <summary>
    /// 图片路径
    /// </summary>
    public string PhotoPath { get; set; }

    /// <summary>
    /// 图片路径
    /// </summary>
    public string PhotoPathUrl { get; set; }

    /// <summary>
    /// 商品编码
    /// </summary>
    public string ProdCode { get; set; }

    /// <summary>
    /// 商品名称
    /// </summary>
    public string ProdName { get; set; }

    /// <summary>
    /// 商品规格名称
    /// </summary>
    public string ProdSpecName { get; set; }

    /// <summary>
    /// 商品品线ID
    /// </summary>
    public long ProdLineId { get; set; }

    /// <summary>
    /// 商品品线
    /// </summary>
    public string ProdLineName { get; set; }

    /// <summary>
    /// 是否自有品牌商品
    /// </summary>
    public bool IsWelnoto { get; set; }

    /// <summary>
    /// 是否称重类商品
    /// </summary>
    public bool IsWeight { get; set; }

    /// <summary>
    /// 商品单位Id
    /// </summary>
    public long UnitId { get; set; }

    /// <summary>
    /// 商品单位
    /// </summary>
    public string UnitName { get; set; }

    /// <summary>
    /// 商品单位数量
    /// </summary>
    public decimal Quantity { get; set; }

    /// <summary>
    /// 最小单位ID
    /// </summary>
    public long MinUnitId { get; set; }

    /// <summary>
    /// 最小单位
    /// </summary>
    public string MinUnitName { get; set; }

    /// <summary>
    /// 最小单位数量
    /// </summary>
    public decimal MinUnitQty { get; set; }

    /// <summary>
    /// 商品基本单位ID
    /// </summary>
    public long BaseUnitId { get; set; }

    /// <summary>
    /// 商品基本单位
    /// </summary>
    public string BaseUnitName { get; set; }

    /// <summary>
    /// 商品基本单位数量
    /// </summary>
    public decimal BaseUnitQty { get; set; }
    /// <summary>
    /// 换算名称
    /// </summary>
    public string UnitFactorName { get; set; }

    /// <summary>
    /// 重量换算系数
    /// </summary>
    public decimal WgtFactor { get; set; }

    /// <summary>
    /// 重量
    /// </summary>
    public decimal Weight { get; set; }

    /// <summary>
    /// 单价
    /// </summary>
    public decimal Price { get; set; }

    /// <summary>
    /// 无税单价
    /// </summary>
    public decimal NoTaxPrice { get; set; }

    /// <summary>
    /// 折扣百分比
    /// </summary>
    public decimal DiscountRate { get; set; }

    /// <summary>
    /// 折扣金额
    /// </summary>
    public decimal DiscountAmount { get; set; }

    /// <summary>
    /// 赠送金额
    /// </summary>
    public decimal GiveAmount { get; set; }

    /// <summary>
    /// 金额
    /// </summary>
    public decimal Amount { get; set; }

    /// <summary>
    /// 实付金额
    /// </summary>
    public decimal PayableAmount { get; set; }

    /// <summary>
    /// 单位类型
    /// </summary>
    public UnitTypeEnum UnitType { get; set; }

    /// <summary>
    /// 单位与最小单位的转换系数
    /// </summary>
    public decimal MinFactor { get; set; }
    /// <summary>
    /// 税率ID
    /// </summary>

    public long TaxRateId { get; set; }
    /// <summary>
    /// 税率
    /// </summary>
    public decimal TaxRate { get; set; }
    /// <summary>
    /// 订单明细备注
    /// </summary>
    public string Remark { get; set; }

    /// <summary>
    /// 是否赠品
    /// </summary>
    [JsonIgnore]
    public bool IsGift => ItemType == (int)OrderItemType.Gift;

    /// <summary>
    /// Line total after discount, and zero for gifts (ItemType 13). For example, Price 12.5 ×
    /// Quantity 4 − DiscountAmount 5 = 45. The value is not serialized, so the server never
    /// receives it and works out its own totals.
    /// </summary>
    [JsonIgnore]
    public decimal SubTotal => IsGift ? 0 : (Price * Quantity) - DiscountAmount;
}
