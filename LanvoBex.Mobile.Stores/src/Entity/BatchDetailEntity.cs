namespace LanvoBex.Mobile.Stores.Entity;

/// <summary>
/// 批次明细
/// </summary>
[SQLite.Table("batch_sedo_detail")]
public partial class BatchDetailEntity : BaseEntity<long>
{
    /// <summary>
    /// 销售明细ID
    /// </summary>
    public long BillDetailId { get; set; }

    /// <summary>
    /// 批次号
    /// </summary>
    public string BatchNo { get; set; }
    
    /// <summary>
    /// 基本单位数量
    /// </summary>
    public decimal BaseUnitQty { get; set; }

    /// <summary>
    /// 最小单位数量
    /// </summary>
    public decimal MinUnitQty { get; set; }
    
    /// <summary>
    /// 货主编码
    /// </summary>
    public string ShipperCode { get; set; }
}
