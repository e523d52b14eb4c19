using LanvoBex.Mobile.Data.Models.OmsOrderRouting;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 订单物流跟踪
    /// </summary>
    [Table("oms_order_routing")]
    public class OmsOrderRoutingEntity : BaseEntity<long>
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 单据ID
        /// </summary>
        public long BillId { get; set; }

        /// <summary>
        /// 單據編號
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 單據細單類別
        /// </summary>
        public int BillTypeSubId { get; set; }

        /// <summary>
        /// 節點狀態
        /// </summary>
        public string NodeStatus { get; set; }

        /// <summary>
        /// 節點描述
        /// </summary>
        public string NodeDesc { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string NodeOperator { get; set; }

        /// <summary>
        /// 操作時間
        /// </summary>
        public string NodeOperationTime { get; set; }

        /// <summary>
        /// 车队编号
        /// </summary>
        public string OcId { get; set; }

        /// <summary>
        /// 运输编号
        /// </summary>
        public string RouteNo { get; set; }

        /// <summary>
        /// 车辆型号
        /// </summary>
        public string VehicleModel { get; set; }

        /// <summary>
        /// 車牌號
        /// </summary>
        public string TruckPlate { get; set; }
        /// <summary>
        /// 司機姓名
        /// </summary>
        public string DriverName { get; set; }

        /// <summary>
        /// 司機电话
        /// </summary>
        public string DriverPhone { get; set; }
    }
}
