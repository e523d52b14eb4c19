using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.Sedo.PurchaseOrder;

/// <summary>
/// Request for purchase pricing for a client. IsTob marks a business customer.
/// </summary>
public class PurchaseClientDto
{
    /// <summary>
    /// 是否对B客户
    /// </summary>
    public bool IsTob { get; set; }
    /// <summary>
    /// 明细
    /// </summary>
    public List<PurchaseClientDetail> Details { get; set; }
}
/// <summary>
/// Its ids and units are strings, unlike PurchasePriceDetailQueryDto, where they are longs. Convert
/// explicitly when copying between the two.
/// </summary>
public class PurchaseClientDetail
{
    /// <summary>
    /// 仓库ID
    /// </summary>
    public string WareHouseId { get; set; }
    /// <summary>
    /// 商品ID
    /// </summary>
    public string ProdId { get; set; }
    /// <summary>
    /// 商品单位
    /// </summary>
    public string UnitId { get; set; }
    /// <summary>
    /// 采购单价
    /// </summary>
    public decimal? PurchasePrice { get; set; }
    /// <summary>
    /// 采购定价编码
    /// </summary>
    public string PriceCode { get; set; }
    /// <summary>
    /// 可用数量
    /// </summary>
    public decimal OmsQtyAvailable { get; set; }
    /// <summary>
    /// OMS存储单位
    /// </summary>
    public string OmsStockUnit { get; set; }
    /// <summary>
    /// 备注
    /// </summary>
    public string Remark { get; set; }
    /// <summary>
    /// 客户订单编码
    /// </summary>
    public string OmsClientCode { get; set; }
}


/// <summary>
/// Query that picks purchase order lines automatically for one product line. Qty is counted in
/// UnitId. ChannelTypeId and BusinessLineId are nullable, so the query can leave them out.
/// </summary>
public class AutoMathPurchaseQueryDto
{
    /// <summary>
    /// 商品ID
    /// </summary>
    public long ProdId { get; set; }
    /// <summary>
    /// 商品单位
    /// </summary>
    public long UnitId { get; set; }
    /// <summary>
    /// 数量
    /// </summary>
    public decimal Qty { get; set; }
    /// <summary>
    /// 经销商ID
    /// </summary>
    public long DistributorId { get; set; }
    /// <summary>
    /// 客户订单编码
    /// </summary>
    public string ProductClientCode { get; set; }
    /// <summary>
    /// 规则编码
    /// </summary>
    public string RuleCode { get; set; }

    /// <summary>
    /// 渠道类型ID
    /// </summary>
    public long? ChannelTypeId { get; set; }
    /// <summary>
    /// 业务线
    /// </summary>
    public BusinessLineEnum? BusinessLineId { get; set; }
}
/// <summary>
/// Query for purchase prices for one customer and branch. It covers one entry per line in
/// SedoDetailList.
/// </summary>
public class PurchaseClientQueryDto
{
    /// <summary>
    /// 经销商ID
    /// </summary>
    public long DistributorId { get; set; }
    /// <summary>
    /// Company, branch and customer scope the price lookup together with DistributorId.
    /// </summary>
    public long CompanyId { get; set; }
    public long BranchId { get; set; }
    public long CustId { get; set; }

    /// <summary>
    /// An empty list gives nothing to price.
    /// </summary>
    public List<PurchasePriceDetailQueryDto> SedoDetailList { get; set; }
}
/// <summary>
/// One line to price. WareHouseId, ProdId and UnitId are longs here, although PurchaseClientDetail
/// carries them as strings.
/// </summary>
public class PurchasePriceDetailQueryDto
{
    /// <summary>
    /// 仓库ID
    /// </summary>
    public long WareHouseId { get; set; }
    /// <summary>
    /// 商品ID
    /// </summary>
    public long ProdId { get; set; }
    /// <summary>
    /// 是否自有品牌商品
    /// </summary>
    public bool IsWelnoto { get; set; }
    /// <summary>
    /// 商品单位
    /// </summary>
    public long UnitId { get; set; }
    /// <summary>
    /// 工厂编码
    /// </summary>
    public string FactoryCode { get; set; }
}


/// <summary>
/// Candidate purchase order line. RemainQty is in UnitId, RemainMinQty is in MinUnitId, and
/// RemainCurrentQty is in CurrentUnitId. Compare quantities only within the same unit.
/// </summary>
public class PurchaseOrderDto
{
    /// <summary>
    /// 商品ID
    /// </summary>
    public long ProdId { get; set; }
    /// <summary>
    /// 采购单号
    /// </summary>
    public string BillNo { get; set; }
    /// <summary>
    /// 原价
    /// </summary>
    public decimal Price { get; set; }
    /// <summary>
    /// 采购单ID
    /// </summary>
    public long BillId { get; set; }
    /// <summary>
    /// 明细ID
    /// </summary>
    public long DetlId { get; set; }
    /// <summary>
    /// 商品单位ID
    /// </summary>
    public long UnitId { get; set; }
    /// <summary>
    /// 商品单位
    /// </summary>
    public string UnitName { get; set; }
    /// <summary>
    /// 最小单位ID
    /// </summary>
    public long MinUnitId { get; set; }
    /// <summary>
    /// 最小单位
    /// </summary>
    public string MinUnitName { get; set; }
    /// <summary>
    /// 剩余数量
    /// </summary>
    public decimal RemainQty { get; set; }
    /// <summary>
    /// 剩余最小单位数量
    /// </summary>
    public decimal RemainMinQty { get; set; }
    /// <summary>
    /// 单据日期
    /// </summary>
    public DateTime DoBillDate { get; set; }
    /// <summary>
    /// 是否足量
    /// </summary>
    public bool IsEnough { get; set; }
    /// <summary>
    /// 实际使用商品单位ID
    /// </summary>
    public long CurrentUnitId { get; set; }
    /// <summary>
    /// 实际使用商品单位
    /// </summary>
    public string CurrentUnitName { get; set; }
    /// <summary>
    /// 剩余商品单位数量
    /// </summary>
    public decimal RemainCurrentQty { get; set; }
    /// <summary>
    /// 工厂ID
    /// </summary>
    public long FactoryId { get; set; }
    /// <summary>
    /// 工厂编码
    /// </summary>
    public string FactorySapCode { get; set; }
    /// <summary>
    /// 特殊备注内容
    /// </summary>
    public string Remark { get; set; }
}
