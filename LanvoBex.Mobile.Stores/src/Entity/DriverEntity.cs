namespace LanvoBex.Mobile.Stores.Entity;

/// <summary>
/// 司机
/// </summary>
[SQLite.Table("driver")]
public partial class DriverEntity : BaseEntity<long>
{
    /// <summary>
    /// 身份证
    /// </summary>
    public string IdCard { get; set; }

    /// <summary>
    /// 手机
    /// </summary>
    public string Phone { get; set; }

    /// <summary>
    /// 工号
    /// </summary>
    public string Code { get; set; }

    /// <summary>
    /// 名称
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
