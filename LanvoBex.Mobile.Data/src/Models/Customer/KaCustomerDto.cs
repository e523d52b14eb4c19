namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// Nullable numeric fields keep an unreported figure (null) apart from a real zero.
    /// </summary>
    public class KaCustomerDto
    {
        /// <summary>
        /// 客户Id
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// 本点营业额
        /// </summary>
        public decimal? BusinessVolume { get; set; }

        /// <summary>客户级别
        /// </summary>
        public string CustomerLevel { get; set; }

        /// <summary>
        /// Display text paired with the CustomerLevel code; nothing here derives one from the
        /// other.
        /// </summary>
        public string CustomerLevelName { get; set; }

        /// <summary>
        /// 老板名字
        /// </summary>
        public string BossName { get; set; }

        /// <summary>
        /// 管理负责人
        /// </summary>
        public string DevName { get; set; }

        /// <summary>
        /// 采购负责人姓名
        /// </summary>
        public string PurchaseName { get; set; }

        /// <summary>
        /// 采购负责人联系方式
        /// </summary>
        public string PurchasePhone { get; set; }

        /// <summary>
        /// 座位数
        /// </summary>
        public int? SeatsCount { get; set; }

        /// <summary>
        /// 翻台率
        /// </summary>
        public decimal? TurnoverRate { get; set; }

        /// <summary>
        /// 客单价
        /// </summary>
        public decimal? PerConsumption { get; set; }

        /// <summary>
        /// 年营业额
        /// </summary>
        public decimal? YearTurnover { get; set; }

        /// <summary>
        /// 餐厅简介
        /// </summary>
        public string CompanyProfile { get; set; }

        /// <summary>
        /// 客户标签
        /// </summary>
        public int CustomerLable { get; set; }
        /// <summary>
        /// Display text for the integer CustomerLable; it is set independently, so it can disagree
        /// with the number.
        /// </summary>
        public string CustomerLableName { get; set; }

        /// <summary>KA销售标签 正面负面逗号分隔
        /// </summary>
        public string CustomerSalesLabel { get; set; }
    }
}
