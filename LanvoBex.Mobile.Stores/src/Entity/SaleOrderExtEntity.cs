namespace LanvoBex.Mobile.Stores.Entity;

/// <summary>
/// 销售单扩展信息
/// </summary>
[SQLite.Table("sale_order_ext")]
public class SaleOrderExtEntity : BaseEntity<long>
{
    /// <summary>
    /// 是否激活促销
    /// </summary>
    public bool IsActivationPromotion { get; set; }

    /// <summary>
    /// 是否参与赠品
    /// </summary>
    public bool IsJoinGift { get; set; }

    /// <summary>
    /// 是否控制时间段
    /// </summary>
    public bool IsControlPeriod { get; set; }
}
