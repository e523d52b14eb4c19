using System;
using System.Timers;

namespace LanvoBex.Mobile.Core.Views.Activities
{
    /// <summary>
    /// Plain settable bag of values handed to the activity check page. Nothing here validates them,
    /// so Id is read as a local database id or a cloud order number depending on IsLocal, and
    /// ShopType is meaningful only as -1, 0 or 1.
    /// </summary>
    public class ActivityCheckPageArgs
    {
        /// <summary>
        /// 是否是本地资料进入的
        /// </summary>
        public bool IsLocal { get; set; }

        /// <summary>
        /// 相应参数传入的 ID （本地库的ID,云端的单号）
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// ERP_BILL_TYPE 单据类型
        /// </summary>
        public long BillTypeId { get; set; }

        /// <summary>
        /// 回写张数
        /// </summary>
        public int CheckCount { get; set; }

        /// <summary>
        /// 请领数
        /// </summary>
        public decimal ApplyCount { get; set; }

        /// <summary>
        /// 是否是转单至门店
        /// </summary>
        public bool IsToStore { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime FinishTime { get; set; }

        /// <summary>
        /// 门店
        /// </summary>
        public long CustomerId { get; set; }

        /// <summary>
        /// -1，回仓单
        /// 0  正常，订货单
        /// 1, 新店单
        /// </summary>
        public int ShopType { get; set; }
    }
}
