using System;

namespace LanvoBex.Mobile.Stores.Entity;

/// <summary>
/// 历史价格实体
/// </summary>
[SQLite.Table("sale_history_price")]
public partial class HistoryPriceEntity : BaseEntity<long>
{
    /// <summary>
    /// 机构ID
    /// </summary>
    public long CompanyId { get; set; }

    /// <summary>
    /// 订单ID
    /// </summary>
    public long BillId { get; set; }

    /// <summary>
    /// 订单号
    /// </summary>
    public string BillNo { get; set; }

    /// <summary>
    /// 客户ID
    /// </summary>
    public long CustId { get; set; }

    /// <summary>
    /// 货品ID
    /// </summary>
    public long ProdId { get; set; }

    /// <summary>
    /// 单位ID
    /// </summary>
    public long UnitId { get; set; }

    /// <summary>
    /// 单位
    /// </summary>
    public string Unit { get; set; }

    /// <summary>
    /// 价格
    /// </summary>
    public decimal Price { get; set; }

    /// <summary>
    /// 订单创建日期
    /// </summary>
    public DateTime BillCreateTime { get; set; }
}
