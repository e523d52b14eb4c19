namespace LanvoBex.Mobile.Data.Models.BaseData
{
    /// <summary>
    /// The constants are lookup type codes; BillStatusCode is equal to BillStatus, since both use
    /// nameof(BillStatus).
    /// </summary>
    public struct LovTypeCode
    {
        /// <summary>
        /// YesOrNo holds the text of its own name.
        /// </summary>
        public const string YesOrNo = nameof(YesOrNo);
        /// <summary>
        /// 仓库类型
        /// </summary>
        public const string WareHouseCode = "WareHouseType";
        /// <summary>
        /// 性别
        /// </summary>
        public const string Gender = nameof(Gender);
        /// <summary>
        /// 员工类型
        /// </summary>
        public const string EmployeeType = nameof(EmployeeType);
        /// <summary>
        /// 经销商类型
        /// </summary>
        public const string DistributorType = nameof(DistributorType);
        /// <summary>
        /// 是否替换
        /// </summary>
        public const string RecType = nameof(RecType);
        /// <summary>
        /// 单据状态
        /// </summary>
        public const string BillStatus = nameof(BillStatus);
        /// <summary>
        /// 单据状态
        /// </summary>
        public const string BillStatusCode = nameof(BillStatus);
        /// <summary>
        /// 单据来源系统类型
        /// </summary>
        public const string SourceSysTypeCode = "SourceSysType";
        /// <summary>
        /// 单据行类型
        /// </summary>
        public const string ItemTypeCode = "ItemType";
        /// <summary>
        /// 销售类型
        /// </summary>
        public const string SaleTypeCode = "SaleType";

        /// <summary>
        /// 配送方式
        /// </summary>
        public const string DelTypeCode = "DelType";

        /// <summary>
        /// 云仓送货方式
        /// </summary>
        public const string TransportTypeCode = "TransportType";

        /// <summary>
        /// 高德控销客户编码类型
        /// </summary>
        public const string MisControlCustTypeCode = "AmapCustomerPoiType";

        /// <summary>
        /// 高德控销客户_渠道
        /// </summary>
        public const string MisControlPurchaseChannelTypeCode = "AmapCustomerPurchaseChannel";
    }

    /// <summary>
    /// Values start at 1, so a default of zero matches no provider.
    /// </summary>
    public enum PayServiceProviderEnum
    {
        /// <summary>
        /// 银商
        /// </summary>
        [global::System.ComponentModel.Description("银商支付")]
        UMS = 1,
        /// <summary>
        /// 易收宝
        /// </summary>
        [global::System.ComponentModel.Description("易收宝")]
        NBCB = 2,
    }
}
