using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.Sedo;

/// <summary>
/// Payload that links a sales line to a purchase order line when it is created. It has the same
/// fields as SedoPurchaseOrderDto without the ids and OMS pricing, so keep the two in step when
/// fields change.
/// </summary>
public class SedoPurchaseCreateDto
{

    /// <summary>
    /// 采购单ID
    /// </summary>
    public long PoId { get; set; }
    /// <summary>
    /// 采购单明细ID
    /// </summary>
    public long PoDetailId { get; set; }
    /// <summary>
    /// 采购单号
    /// </summary>
    public string PoBillNo { get; set; }
    /// <summary>
    /// 使用数量
    /// </summary>
    public decimal UseQty { get; set; }
    /// <summary>
    /// 使用单位ID
    /// </summary>
    public long UseUnitId { get; set; }
    /// <summary>
    /// 使用单位名称
    /// </summary>
    public string UseUnitName { get; set; }

    /// <summary>
    /// 客户订单编码
    /// </summary>
    public string ProductClientCode { get; set; }
}
/// <summary>
/// Link between a sales order line (SedoDetailId) and a purchase order line (PoId/PoDetailId), with
/// the quantity used in UseUnitId. The OMS region carries shop ordering prices.
/// </summary>
public class SedoPurchaseOrderDto
{
    /// <summary>
    /// Zero means no shop product is linked. The same zero defaults apply to the unit and price-set
    /// ids below.
    /// </summary>
    public long ShopProductId { get; set; } = 0;
    public long Id { get; set; }
    /// <summary>
    /// SedoDetailID
    /// </summary>
    public long SedoDetailId { get; set; }
    /// <summary>
    /// 采购单ID
    /// </summary>
    public long PoId { get; set; }
    /// <summary>
    /// 采购单明细ID
    /// </summary>
    public long PoDetailId { get; set; }
    /// <summary>
    /// 采购单号
    /// </summary>
    public string PoBillNo { get; set; }
    /// <summary>
    /// 使用数量
    /// </summary>
    public decimal UseQty { get; set; }
    /// <summary>
    /// 使用单位ID
    /// </summary>
    public long UseUnitId { get; set; }
    /// <summary>
    /// 使用单位名称
    /// </summary>
    public string UseUnitName { get; set; }

    /// <summary>
    /// 客户订单编码
    /// </summary>
    public string ProductClientCode { get; set; }

    #region OMS
    /// <summary>
    /// The shop ordering fields keep the price and quantity as ordered in the shop's own unit. They
    /// sit apart from UseQty/UseUnitId, which are in the purchase unit.
    /// </summary>
    public long ShopProductUnitId { get; set; } = 0;
    public long ShopOrderingUnitId { get; set; } = 0;
    public string ShopOrderingUnitName { get; set; }
    public decimal ShopOrderingOriginalPrice { get; set; }
    public decimal ShopOrderingQty { get; set; }
    /// <summary>
    /// 秒杀专享价
    /// </summary>
    public decimal MiaoshaPrice { get; set; }
    /// <summary>
    /// Price actually applied. It may differ from ShopOrderingOriginalPrice, for example when
    /// IsMiaosha selects MiaoshaPrice.
    /// </summary>
    public decimal ShopOrderingPrice { get; set; }
    public decimal ShopOrderingAmount { get; set; }
    /// <summary>
    /// 价格体系明细ID
    /// </summary>
    public long PriceSetId { get; set; } = 0;
    /// <summary>
    /// 采购价
    /// </summary>
    public decimal PurchasePrice { get; set; }
    /// <summary>
    /// 营销活动类型
    /// </summary>
    public SedoPromotionType PromotionType { get; set; } = SedoPromotionType.None;
    /// <summary>
    /// When this is true, MiaoshaPrice is the price in force.
    /// </summary>
    public bool IsMiaosha { get; set; } = false;
    public decimal DetailFrMatchAmount { get; set; }
    #endregion
}
