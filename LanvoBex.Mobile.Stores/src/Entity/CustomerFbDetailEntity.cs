using LanvoBex.Mobile.Data;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 饭标附加
    /// </summary>
    [Table("customer_fb_detail")]
    public class CustomerFbDetailEntity : BaseEntity<long>, IHasGeolocation
    {
        /// <summary>
        /// 客户编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 用于表示客户名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 商圈
        /// </summary>
        public long? BussLineId { get; set; }

        /// <summary>
        /// 客户渠道
        /// </summary>
        public long? CustChannelTypeId { get; set; }

        /// <summary>
        /// 客户类型
        /// </summary>
        public long? CustTypeId { get; set; }

        /// <summary>
        /// 客户小类
        /// </summary>
        public long? CustSmallTypeId { get; set; }

        /// <summary>
        /// 客户小小类
        /// </summary>
        public long? CustTinyTypeId { get; set; }

        /// <summary>
        /// 价格套
        /// </summary>
        public long? PriceSetId { get; set; }

        /// <summary>
        /// 分公司
        /// </summary>
        public long? BranchId { get; set; }

        /// <summary>
        /// 供应公司
        /// </summary>
        public long? DistributorId { get; set; }

        /// <summary>
        /// 来源系统
        /// </summary>
        public long? SourceSysTypeId { get; set; }

        /// <summary>
        /// 经销商合同
        /// </summary>
        public long DistributorContractId { get; set; }

        /// <summary>
        /// 所属公司
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 是否所属企业
        /// </summary>
        public bool IsWelnoto { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 是否经销商
        /// </summary>
        public bool IsDistribution { get; set; }

        /// <summary>
        /// 是否子账户
        /// </summary>
        public long? ParentCustId { get; set; }

        /// <summary>
        /// 无-1
        /// 关店5
        /// 搬迁9
        /// </summary>
        public int? DisabledReason { get; set; }

        /// <summary>
        /// 其他原因
        /// </summary>
        public string OtherReason { get; set; }

        /// <summary>
        /// 商家停用日期
        /// </summary>
        public DateTime? DisabledTime { get; set; }

        /// <summary>
        /// 经度
        /// </summary>
        public double Longitude { get; set; }

        /// <summary>
        /// 纬度
        /// </summary>
        public double Latitude { get; set; }

        /// <summary>
        /// 本地 拼音码
        /// </summary>
        public string PinCode { get; set; }

        /// <summary>
        /// 经营面积
        /// </summary>
        public decimal? BussArea { get; set; }

        /// <summary>
        /// 企业简介
        /// </summary>
        public string CompanyProfile { get; set; }

        /// <summary>
        /// 企业主姓名
        /// </summary>
        public string BossName { get; set; }

        /// <summary>
        /// 采购员姓名
        /// </summary>
        public string DeveloperName { get; set; }

        /// <summary>
        /// 采购员联系电话
        /// </summary>
        public string PurchaseName { get; set; }

        /// <summary>
        /// 采购员手机
        /// </summary>
        public string PurchasePhone { get; set; }

        /// <summary>
        /// 客户分级Id
        /// </summary>
        public int CustomerLable { get; set; }
        /// <summary>
        /// 客户分级名称
        /// </summary>
        public string CustomerLableName { get; set; }

        /// <summary>
        /// 客户等级
        /// </summary>
        public string CustomerLevel { get; set; }
        /// <summary>
        /// 客户等级名称
        /// </summary>
        public string CustomerLevelName { get; set; }

        /// <summary>
        /// 翻台率
        /// </summary>
        public int? MealsNumber { get; set; }
        /// <summary>
        /// 翻台率
        /// </summary>
        public decimal? TurnoverRate { get; set; }

        /// <summary>
        /// 点餐单价	
        /// </summary>
        public decimal? AverageExpense { get; set; }

        /// <summary>
        /// 年度营业额(万)	
        /// </summary>
        public decimal? AnnualTurnover { get; set; }
        /// <summary>
        /// 年度消耗油量（T）	
        /// </summary>
        public decimal? AnnualConsumption { get; set; }

        /// <summary>
        /// 本地 是否在门店治理中
        /// </summary>
        public bool IsImageStore { get; set; }
        /// <summary>
        /// 是否连锁
        /// </summary>
        public bool IsChain { get; set; }
        /// <summary>
        /// 自己
        /// 连锁品牌
        /// </summary>
        public long? ChainId { get; set; }
        /// <summary>
        /// 自己
        /// 连锁品牌
        /// </summary>
        public string ChainName { get; set; }
        /// <summary>
        /// 售卖品项	
        /// </summary>
        public string CustomerSalesLabel { get; set; }

        /// <summary>
        /// 商场
        /// </summary>
        public long? MarketId { get; set; }

        /// <summary>
        /// Name of the mall that MarketId points to, kept for display.
        /// </summary>
        public string MarketName { get; set; }

        /// <summary>
        /// 店长姓名 票据网络专用
        /// </summary>
        public string OwerName { get; set; }

        /// <summary>
        /// 店长姓名 票据网络专用
        /// </summary>
        public string ManagerName { get; set; }

        /// <summary>
        /// 店长编码 票据网络专用
        /// </summary>
        public string ManagerCode { get; set; }

        /// <summary>
        /// 备注2 票据网络专用
        /// </summary>
        public string Remark2 { get; set; }


        /// <summary>
        /// N类客户 分类
        /// </summary>
        public int? DalviTorClass { get; set; }
        /// <summary>
        /// 是否是N类客户
        /// </summary>
        public bool IsDalviTorCust { get; set; }

        /// <summary>
        /// 客户信用Id 
        /// </summary>
        public long CustomerCreditId { get; set; }
        /// <summary>
        /// 账户开户银行
        /// </summary>
        public string BankName { get; set; }
        /// <summary>
        /// 账户开户账号
        /// </summary>
        public string BankAccount { get; set; }
        /// <summary>
        /// 应收类型Id
        /// </summary>
        public int? RecTypeId { get; set; }
        /// <summary>
        /// 信用额头
        /// </summary>
        public decimal? CreditAmount { get; set; }
        /// <summary>
        /// 账期类型 年 月 日 章 季
        /// </summary>
        public int? CreditPeriod { get; set; }
        /// <summary>
        /// 年初应收款余额
        /// </summary>
        public decimal? BeginRecAmount { get; set; }
        /// <summary>
        /// 当前应收款余额
        /// </summary>
        public decimal? CurrentRecAmount { get; set; }
        /// <summary>
        /// 信用备注
        /// </summary>
        public string CreditRemark { get; set; }
        /// <summary>
        /// 信控类型
        /// </summary>
        public int? CreditControlSwitch { get; set; }
        /// <summary>
        /// 账期类型 
        /// 现金订单支付状态  1已支付现金 2未支付现金  借支=0；
        /// </summary>
        public int? PaymentTermType { get; set; }
        /// <summary>
        /// 账期控制开关
        /// </summary>
        public int? PaymentTermControlSwitch { get; set; }
        /// <summary>
        /// 销售类型 0先货后款 1先款后货 2现付
        /// </summary>
        public string SaleType { get; set; }
        /// <summary>
        /// 币种Id
        /// </summary>
        public int? CurrId { get; set; }

        /// <summary>
        /// 最后一次更新定位的时间
        /// </summary>
        public DateTime LastModifyLocationTime { get; set; }
        /// <summary>
        /// 地址是否发生过改变
        /// </summary>
        public bool LocationChanged { get; set; }
        /// <summary>
        /// Guid拼接字符内编码  @"[\p{S}\p{C}\p{M}\p{P}\p{Z}]"
        /// 主要用于viewModel的Equals
        /// </summary>
        public string UniqueId { get; set; }
        /// <summary>
        /// GeoHash编码
        /// 本地
        /// </summary>
        public string GeoHashCode { get; set; }

        /// <summary>
        /// Nullable, so a missing value stays distinct from false.
        /// </summary>
        public bool? IsCondimentsKeyCustomer { get; set; }

        public DateTime? BillingDate { get; set; }

        public string ClienteleType { get; set; }

        public long? CustBrandId { get; set; }

        public long? CustomerSystemId { get; set; }

        public DateTime? DalvitorValidDate { get; set; }

        public string ExcelNConfirmState { get; set; }

        public string IntentScope { get; set; }

        public int IsBillingSameAsCustInfo { get; set; }

        public string LatestRbtmethod { get; set; }

        public long LatestRbtprodId { get; set; }

        public string LatestRbtprodName { get; set; }

        public string LatestRbtsku { get; set; }

        public string Lprice { get; set; }

        public string MainBusiness { get; set; }

        public decimal MaxBillDelayDays { get; set; }

        public long NrateAuditProcessId { get; set; }

        public string NrateAuditStatus { get; set; }

        public string NrateConfirmPerson { get; set; }

        public decimal PaymentDays { get; set; }

        public string PurchaseType { get; set; }

        public string SettleRegion { get; set; }

        public long SlotCustomerId { get; set; }

        public long StdCustId { get; set; }
    }
}
