namespace LanvoBex.Mobile.Stores.Entity;

/// <summary>
/// 最近开单商品
/// </summary>
[SQLite.Table("sale_recent_sedo_prod")]
public partial class RecentSedoProdEntity : BaseEntity<long>
{
    /// <summary>
    /// 客户ID
    /// </summary>
    public long CustId { get; set; }

    /// <summary>
    /// 订单ID
    /// </summary>
    public long BillId { get; set; }

    /// <summary>
    /// 产品ID
    /// </summary>
    public long ProdId { get; set; }
}
