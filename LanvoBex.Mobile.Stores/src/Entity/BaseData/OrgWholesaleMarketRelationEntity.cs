namespace LanvoBex.Mobile.Stores.Entity.BaseData
{
    /// <summary>
    /// 经销商与批发市场映射关系
    /// </summary>
    [SQLite.Table("org_wholesale_market_relation")]
    public class OrgWholesaleMarketRelationEntity : BaseEntity<long>
    {
    }
}
