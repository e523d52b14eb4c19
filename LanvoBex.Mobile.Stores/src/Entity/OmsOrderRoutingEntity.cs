namespace LanvoBex.Mobile.Stores.Entity;

/// <summary>
/// Oms订单轨迹
/// </summary>
[SQLite.Table("oms_order_routing")]
public partial class OmsOrderRoutingEntity : BaseEntity<long>
{
    /// <summary>
    /// 机构ID
    /// </summary>
    public long CompanyId { get; set; }

    /// <summary>
    /// 销售单ID
    /// </summary>
    public long BillId { get; set; }

    /// <summary>
    /// 销售单号
    /// </summary>
    public string BillNo { get; set; }

    /// <summary>
    /// 子类型
    /// </summary>
    public int BillTypeSubId { get; set; }

    /// <summary>
    /// 状态
    /// </summary>
    public string NodeStatus { get; set; }

    /// <summary>
    /// 状态描述
    /// </summary>
    public string NodeDesc { get; set; }

    /// <summary>
    /// 操作人
    /// </summary>
    public string NodeOperator { get; set; }

    /// <summary>
    /// 操作时间
    /// </summary>
    public string NodeOperationTime { get; set; }

    /// <summary>
    /// 路区
    /// </summary>
    public string OcId { get; set; }

    /// <summary>
    /// 路线
    /// </summary>
    public string RouteNo { get; set; }

    /// <summary>
    /// 车型
    /// </summary>
    public string VehicleModel { get; set; }

    /// <summary>
    /// 车牌
    /// </summary>
    public string TruckPlate { get; set; }

    /// <summary>
    /// 司机姓名
    /// </summary>
    public string DriverName { get; set; }

    /// <summary>
    /// 司机电话
    /// </summary>
    public string DriverPhone { get; set; }
}
