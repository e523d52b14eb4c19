using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Shared.Customer
{
    /// <summary>
    /// Extended customer profile. Id is nullable, so a profile can exist before it is saved.
    /// DisabledTime and DisabledReason are value types: when they are not set they keep
    /// DateTime.MinValue and 0 rather than null. CustomerLevel is a string code; the doc names 1 as
    /// A and 2 as B, and CustomerLevelName holds the display text. Several restaurant figures
    /// (MealsNumber, TurnoverRate, AverageExpense, AnnualTurnover, AnnualConsumption) and
    /// IsDalviTorCust and IsCondimentsKeyCustomer are nullable, so null means not filled in and is
    /// kept distinct from zero or false. ChainId and ChainName go with IsChain, and MarketId goes
    /// with MarketName. UnAssReason and UnAssRemark use the same names as in AmapPoiAssociateDto.
    /// </summary>
    public class Customerext
    {
        /// <summary>
        /// 客户Id
        /// </summary>
        public long? Id { get; set; }

        /// <summary>
        /// 拜访备注2
        /// </summary>
        public string Remark2 { get; set; }

        /// <summary>
        /// 停用原因
        /// </summary>
        public int DisabledReason { get; set; }

        /// <summary>
        /// 其他原因
        /// </summary>
        public string OtherReason { get; set; }

        /// <summary>
        /// 停用时间
        /// </summary>
        public DateTime DisabledTime { get; set; }

        /// <summary>
        /// 经度
        /// </summary>
        public double Longitude { get; set; }

        /// <summary>
        /// 纬度
        /// </summary>
        public double Latitude { get; set; }

        /// <summary>
        /// 客户条码
        /// </summary>
        public string PinCode { get; set; }

        /// <summary>
        /// 经营面积
        /// </summary>
        public double BussArea { get; set; }

        /// <summary>
        /// 公司简介
        /// </summary>
        public string CompanyProfile { get; set; }

        /// <summary>
        /// 老板姓名
        /// </summary>
        public string BossName { get; set; }

        /// <summary>
        /// 开发人姓名
        /// </summary>
        public string DeveloperName { get; set; }

        /// <summary>
        /// 采购姓名
        /// </summary>
        public string PurchaseName { get; set; }

        /// <summary>
        /// 采购电话
        /// </summary>
        public string PurchasePhone { get; set; }

        /// <summary>
        /// 客户标签
        /// </summary>
        public int CustomerLable { get; set; }

        /// <summary>
        /// 客户标签名称
        /// </summary>
        public string CustomerLableName { get; set; }

        /// <summary>
        /// 是否连锁
        /// </summary>
        public bool IsChain { get; set; }

        /// <summary>
        /// 连锁Id
        /// </summary>
        public long? ChainId { get; set; }

        /// <summary>
        /// 连锁名称
        /// </summary>
        public string ChainName { get; set; }

        /// <summary>
        /// 档口业主
        /// </summary>
        public string OwerName { get; set; }

        /// <summary>
        /// 档口管理人
        /// </summary>
        public string ManagerName { get; set; }

        /// <summary>
        /// 档口管理人编码
        /// </summary>
        public string ManagerCode { get; set; }

        /// <summary>
        /// 客户级别1：A 2:B
        /// </summary>
        public string CustomerLevel { get; set; }

        /// <summary>
        /// 客户级别名称
        /// </summary>
        public string CustomerLevelName { get; set; }

        /// <summary>
        /// 就餐人数
        /// </summary>
        public int? MealsNumber { get; set; }

        /// <summary>
        /// 翻台率
        /// </summary>
        public decimal? TurnoverRate { get; set; }

        /// <summary>
        /// 人均消费
        /// </summary>
        public decimal? AverageExpense { get; set; }

        /// <summary>
        /// 年营业额
        /// </summary>
        public decimal? AnnualTurnover { get; set; }

        /// <summary>
        /// 年消耗量
        /// </summary>
        public decimal? AnnualConsumption { get; set; }

        /// <summary>
        /// 是否形象店
        /// </summary>
        public bool IsImageStore { get; set; }

        /// <summary>
        /// 市场
        /// </summary>
        public long? MarketId { get; set; }

        /// <summary>
        /// 市场名称
        /// </summary>
        public string MarketName { get; set; }

        /// <summary>
        /// 是否N类客户
        /// </summary>
        public bool? IsDalviTorCust { get; set; }

        /// <summary>
        /// 是否重点调料客户
        /// </summary>
        public bool? IsCondimentsKeyCustomer { get; set; }

        /// <summary>
        /// N类客户类型
        /// </summary>
        public Enums.DalviTor? DalviTorClass { get; set; }

        /// <summary>
        /// 常客系统Id
        /// </summary>
        public long? CustSystemId { get; set; }

        /// <summary>
        /// 常客系统名称
        /// </summary>
        public string CustSystemName { get; set; }

        /// <summary>
        /// 未关联客户原因
        /// </summary>
        public string UnAssReason { get; set; }

        /// <summary>
        /// 未关联客户备注
        /// </summary>
        public string UnAssRemark { get; set; }

        /// <summary>
        /// Billing details: the add forms fill none, so a new customer starts with empty ones.
        /// </summary>
        public CustomerBillingInfo BillingInfo { get; set; } = new CustomerBillingInfo();

        public string ClienteleType { get; set; }

        public string ExcelNConfirmState { get; set; }

        public List<string> IntentScope { get; set; }

        public string LatestRbtMethod { get; set; }

        public long LatestRbtProdId { get; set; }

        public string LatestRbtProdName { get; set; }

        public string LatestRbtSku { get; set; }

        public decimal MaxBillDelayDays { get; set; }

        public long NRateAuditProcessId { get; set; }

        public string NRateAuditStatus { get; set; }

        public string NRateConfirmPerson { get; set; }

        public DateTime? NValidDate { get; set; }

        public string Remark { get; set; }

        public string SettleRegion { get; set; }

        public long SlotCustId { get; set; }
    }
}
