namespace LanvoBex.Mobile.Stores.Entity;

/// <summary>
/// 运力
/// </summary>
[SQLite.Table("car_ship")]
public partial class CarShipEntity : BaseEntity<long>
{
    /// <summary>
    /// 运力名称
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// 公司ID
    /// </summary>
    public long DistributorId { get; set; }

    /// <summary>
    /// 机构ID
    /// </summary>
    public long CompanyId { get; set; }

    /// <summary>
    /// 合同ID
    /// </summary>
    public long DistributorContractId { get; set; }
}
