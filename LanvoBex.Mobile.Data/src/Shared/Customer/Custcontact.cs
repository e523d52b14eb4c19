namespace LanvoBex.Mobile.Data.Shared.Customer
{
    /// <summary>
    /// 客户联系人
    /// </summary>
    public class Custcontact
    {
        /// <summary>
        /// 联系人Id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 客户Id
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// 联系人类型 1.订货地址 2.门店地址 3,收货地址
        /// </summary>
        public CustContactType AddrTypeId { get; set; }

        /// <summary>
        /// 所在地区
        /// </summary>
        public long RegionId { get; set; }

        /// <summary>
        /// 客户地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 客户联系人姓名
        /// </summary>
        public string CustContactor { get; set; }

        /// <summary>
        /// 联系人电话
        /// </summary>
        public string ContactTel { get; set; }

        /// <summary>
        /// 国家城市全路径Id
        /// </summary>
        public string FullRegionId { get; set; }

        /// <summary>
        /// 国家城市全路径名称
        /// </summary>
        public string FullRegionName { get; set; }

        /// <summary>
        /// 省
        /// </summary>
        public string ProvinceName { get; set; }

        /// <summary>
        /// 市
        /// </summary>
        public string CityName { get; set; }

        /// <summary>
        /// 区
        /// </summary>
        public string CountyName { get; set; }
    }

    /// <summary>
    /// 客户消费科目
    /// </summary>
    public class CustomerConsuming
    {
        /// <summary>
        /// 主键编码
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 客户Id
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// 消费科目
        /// </summary>
        public string ConsumingSubject { get; set; }

        /// <summary>
        /// 消费科目
        /// </summary>
        public string ConsumingSubjectName { get; set; }

        /// <summary>
        /// 人均消费
        /// </summary>
        public double AverageExpense { get; set; }

        /// <summary>
        /// 科目描述
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsValid { get; set; } = true;
    }
}
