using System;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 客户时间线数据
    /// </summary>
    [Table("customer_timeline")]
    public class CustomerTimelineEntity : BaseEntity<long>
    {
        /// <summary>
        /// Ids are assigned by SQLite on insert, so new rows must keep Id at 0 and read the real
        /// value back after inserting.
        /// </summary>
        [PrimaryKey, AutoIncrement, NotNull]
        public override long Id { get; set; }
        /// <summary>
        /// Customer the timeline entry belongs to.
        /// </summary>
        public long CustId { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime ActionTime { get; set; }
        /// <summary>
        /// 操作标题
        /// </summary>
        public string ActionTitle { get; set; }
        /// <summary>
        /// 操作名称
        ///  现金订单 Sale 返利订单     Sale	 追款通知单 Pay  价格型投入 Promo 
        /// 兑奖订单(政策性返利)   Promo   回款核销    Act  收现金       Pay  现金客户新增 Audit 
        /// 费用支出          Pay  被执行 Audit  走访计划 DoBill  门店巡视 Visit 
        /// 联系人信息变更 Audit  客户图片  Audit   客户视频（上传） Audit 
        /// 管理图片    Audit  实物入库回京第一次报促销物料   Audit
        /// </summary>
        public string ActionName { get; set; }
        /// <summary>
        /// 操作员工Id
        /// </summary>
        public long EmployeeId { get; set; }
        /// <summary>
        /// 操作员工名称
        /// </summary>
        public string EmployeeName { get; set; }
        /// <summary>
        /// 操作身份用户名称
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 单据编码
        /// </summary>
        public string BillNo { get; set; }
        /// <summary>
        /// 单据状态
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// 时间线显示Css：Logo以及发生的时间线上的表现
        /// </summary>
        public int BelongType { get; set; }
    }
}
