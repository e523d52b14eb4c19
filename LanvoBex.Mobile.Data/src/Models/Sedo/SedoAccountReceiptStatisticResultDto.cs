using System;

namespace LanvoBex.Mobile.Data.Models.Sedo
{
    /// <summary>
    /// Per-bill receipt statistics for one customer, as returned by the back-end service; the
    /// outstanding balance is derived on the client rather than sent.
    /// </summary>
    public class SedoAccountReceiptStatisticResultDto
    {
        /// <summary>
        /// 单据ID
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string BillNo { get; set; }
         /// <summary>
         ///单据日期
         /// </summary>
        public DateTime BillDate { get; set; }
        /// <summary>
        /// 单据状态
        /// </summary>
        public int BillStatus { get; set; }
        /// <summary>
        /// 客户id
        /// </summary>
        public long CustId { get; set; }
        /// <summary>
        /// 分公司Id
        /// </summary>
        public long BranchId { get; set; }
        /// <summary>
        /// 经销商Id
        /// </summary>
        public long DistributorId { get; set; }
        /// <summary>
        /// 总金额
        /// </summary>
        public decimal TotalAmount { get; set; }
        /// <summary>
        /// 回款总金额
        /// </summary>
        public decimal ReceiptAmount { get; set; }

        /// <summary>
        /// Derived on every read and never stored. With TotalAmount 500 and ReceiptAmount 320 this
        /// gives 180; it goes negative when more was received than billed.
        /// </summary>
        public decimal RemainAmount { get => TotalAmount - ReceiptAmount; }
    }
}
