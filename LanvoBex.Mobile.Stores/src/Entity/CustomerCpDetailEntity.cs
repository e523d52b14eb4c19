using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 餐饮附加
    /// </summary>
    [Table("customer_cp_detail")]
    public class CustomerCpDetailEntity : BaseEntity<long>, IHasGeolocation
    {
        /// <summary>
        /// Name, Code and Address are virtual so derived types can override them.
        /// </summary>
        public virtual string Name { get; set; }
        /// <summary>
        /// 客户编码
        /// </summary>
        public virtual string Code { get; set; }
        /// <summary>
        /// Longitude and Latitude below satisfy IHasGeolocation, alongside the same pair on the
        /// customer and catering detail rows.
        /// </summary>
        public virtual string Address { get; set; }

        /// <summary>
        /// 经度
        /// </summary>
        public double Longitude { get; set; }

        /// <summary>
        /// 纬度
        /// </summary>
        public double Latitude { get; set; }


        /// <summary>
        /// 是否是营销公司
        /// </summary>
        public bool IsWelnoto { get; set; }

        /// <summary>
        /// 分公司
        /// </summary>
        public long BranchId { get; set; }

        /// <summary>
        /// 客户渠道
        /// </summary>
        public long CustChannelTypeId { get; set; }

        /// <summary>
        /// 客户类型
        /// </summary>
        public long CustTypeId { get; set; }

        /// <summary>
        /// 客户分类
        /// </summary>
        public long CustGroupId { get; set; }

        /// <summary>
        /// 客户自定义分类
        /// </summary>
        public long CustDefinedTypeId { get; set; }


        /// <summary>
        /// 商圈
        /// </summary>
        public long BussLineId { get; set; }

        /// <summary>
        /// 供应公司
        /// </summary>
        public long RefBranchId { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 第三方客户Id
        /// </summary>
        public string YdsCustId { get; set; }

        /// <summary>
        /// 来源系统
        /// </summary>
        public int SourceSysType { get; set; }

        /// <summary>
        /// 联系人
        /// </summary>
        public string Contactor { get; set; }

        /// <summary>
        /// 联系电话
        /// </summary>
        public string Telephone { get; set; }


        /// <summary>
        /// 区域ID
        /// </summary>
        public Int64 RegionId { get; set; }

        /// <summary>
        /// Full region path and name stored next to RegionId, so a region can be shown or filtered
        /// without a lookup.
        /// </summary>
        public string RegionFullPath { get; set; }

        public string RegionFullName { get; set; }

        /// <summary>
        /// Price set for this customer; in the catering detail row the same field is nullable.
        /// </summary>
        public Int64 PriceSetId { get; set; }

        /// <summary>
        /// 取货面积
        /// </summary>
        public decimal TakeArea { get; set; }

        /// <summary>
        /// 上级客户
        /// </summary>
        public long? ParentCustId { get; set; }

        /// <summary>
        /// 油货架数
        /// </summary>
        public decimal OilShelfNum { get; set; }

        /// <summary>
        /// 油地面堆码
        /// </summary>
        public decimal OilGroundPromotion { get; set; }

        /// <summary>
        /// 是否独立收银台
        /// </summary>
        public int IndependentCheckstand { get; set; }

        /// <summary>
        /// 产线
        /// </summary>
        public long SaleLineId { get; set; }

        /// <summary>
        /// 客户体系
        /// </summary>
        public long CustomerSystemId { get; set; }

        /// <summary>
        /// 送货地址
        /// </summary>
        public string DeliveryAddress { get; set; }

        /// <summary>
        /// 送货联系人
        /// </summary>
        public string DeliveryContactor { get; set; }

        /// <summary>
        /// 送货联系电话
        /// </summary>
        public string DeliveryTelephone { get; set; }

        /// <summary>
        /// 开户行
        /// </summary>
        public string OpenBankName { get; set; }

        /// <summary>
        /// 银行账号
        /// </summary>
        public string BankNo { get; set; }

        /// <summary>
        /// 纳税人编码
        /// </summary>
        public string TaxNo { get; set; }

        /// <summary>
        /// 营业执照注册号
        /// </summary>
        public string LicenseNo { get; set; }

        /// <summary>
        /// 是否勤务
        /// </summary>
        public bool IsValetDelivery { get; set; }

        /// <summary>
        /// 代送货货主客户Id
        /// </summary>
        public long ProxyDeliveryCustomerId { get; set; }

        /// <summary>
        /// 客户行业
        /// </summary>
        public long CustIndustryId { get; set; }

        /// <summary>
        /// 特通专营商
        /// </summary>
        public long SpecChannelDistributorId { get; set; }

        /// <summary>
        /// 客户标准支持对应的标准客户ID
        /// </summary>
        public long StdCustId { get; set; }
        /// <summary>
        /// 本地
        /// </summary>
        public string StdCustName { get; set; }
        /// <summary>
        /// 本地
        /// </summary>
        public string StdCustCode { get; set; }


        /// <summary>
        /// 高德地图Id
        /// </summary>
        public long AmapId { get; set; }

        /// <summary>
        /// 是否禁用
        /// </summary>
        public bool IsDisable { get; set; }
        /// <summary>
        /// 禁用原因
        /// </summary>
        public CustomerDisableReasonEnum? DisableReason { get; set; }

        /// <summary>
        /// 禁用其它原因，而不是选中枚举
        /// </summary>
        public string DisableReasonStr { get; set; }


        /// <summary>
        /// 开单客户
        /// </summary>
        public long SettleCustId { get; set; }


        /// <summary>
        /// 客户编码ID
        /// </summary>
        public long CustCodeId { get; set; }

        /// <summary>
        /// 总库Id
        /// </summary>
        public long GeneralWarehouseId { get; set; }

        /// <summary>
        /// 客户快速搜索的标识符
        /// </summary>
        public string MnemonicCode { get; set; }

        /// <summary>
        /// 客户视角的行业Id
        /// </summary>
        public long? CustIndustryCorpId { get; set; }
        /// <summary>
        /// 联系部门
        /// </summary>
        public string ContactDepartment { get; set; }

        /// <summary>
        /// 决策部门
        /// </summary>
        public string DecisionDepartment { get; set; }

        /// <summary>
        /// 决策者
        /// </summary>
        public string DecisionMaker { get; set; }

        /// <summary>
        /// 客户合作选项
        /// </summary>
        public CustomerCooperationOptionEnum CustomerCooperationOption { get; set; }

        /// <summary>
        /// 常用预算
        /// </summary>
        public decimal UsuallyBudget { get; set; }

        /// <summary>
        /// 采购偏好
        /// </summary>
        public string PurchasePrefer { get; set; }

        /// <summary>
        /// 服务人员
        /// </summary>
        public string ServeStaff { get; set; }

        /// <summary>
        /// 特殊备注
        /// </summary>
        public string SpecialRemark { get; set; }

        /// <summary>
        /// 公司Id
        /// </summary>
        public long CompanyId { get; set; }
        /// <summary>
        /// 经销商Id
        /// </summary>
        public long DistributorId { get; set; }
        /// <summary>
        /// 经销商合同Id
        /// </summary>
        public long DistributorContractId { get; set; }
        /// <summary>
        /// 客户编码
        /// </summary>
        public string CustCodeName { get; set; }
        /// <summary>
        /// 总库名称
        /// </summary>
        public string GeneralWarehouseName { get; set; }
        /// <summary>
        /// 分客户等级Id
        /// </summary>
        public long? CustomerLevelId { get; set; }
        /// <summary>
        /// 禁用原因
        /// </summary>
        public string DisableReasonDesc { get; set; }
        /// <summary>
        /// 是否可修改客户渠道
        /// </summary>
        public bool IsCanUpdateCustType { get; set; }
        /// <summary>
        /// 半月均销
        /// </summary>
        public decimal HalfMonthlySale { get; set; }
        /// <summary>
        /// 标准对应表扩展信息是否和ByKey匹配
        /// </summary>
        public bool StdExtIsValidSuccess { get; set; }
        /// <summary>
        /// 送货地址Id
        /// </summary>
        public long DeliveryAddressId { get; set; }
        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal ReceivableAmount { get; set; }
        /// <summary>
        /// 客户信用Id 
        /// </summary>
        public long CustomerCreditId { get; set; }
        /// <summary>
        /// 信控类型
        /// </summary>
        public string CreditControlType { get; set; }
        /// <summary>
        /// 信控类型名称
        /// </summary>
        public string CreditControlTypeName { get; set; }
        /// <summary>
        /// 信控额度
        /// </summary>
        public decimal CreditLimit { get; set; }
        /// <summary>
        /// 销售类型
        /// </summary>
        public string SaleType { get; set; }
        /// <summary>
        /// 销售类型名称
        /// </summary>
        public string SaleTypeName { get; set; }
        /// <summary>
        /// 账期控制类型
        /// </summary>
        public string AccountPeriodControlType { get; set; }
        /// <summary>
        /// 账期控制类型名称
        /// </summary>
        public string AccountPeriodControlTypeName { get; set; }
        /// <summary>
        /// 账期类型
        /// </summary>
        public string AccountPeriodType { get; set; }
        /// <summary>
        /// 账期类型名称
        /// </summary>
        public string AccountPeriodTypeName { get; set; }
        /// <summary>
        /// 本地
        /// 这个字段 应该没用 主要属于实现领取账册功能的历史遗留
        /// 只在领取账册的时候用到一次 其他和账册相关的都是直接从BegAmount CurrentAmount来计算的
        /// </summary>
        public int DayOfRecivedLoan { get; set; }
        /// <summary>
        /// 信用备注
        /// </summary>
        public string CreditRemark { get; set; }
        /// <summary>
        /// 应收类型Id
        /// </summary>
        public int? RecTypeId { get; set; }
        /// <summary>
        /// 年初应收款余额
        /// </summary>
        public decimal BeginRecAmount { get; set; }
        /// <summary>
        /// 当前应收款余额
        /// </summary>
        public decimal CurrentRecAmount { get; set; }
        /// <summary>
        /// 币种
        /// </summary>
        public int CurrId { get; set; }
        /// <summary>
        /// 是否归属当前城市
        /// 本地先保留这个概念，但是
        /// 只要当前用户是分公司角色
        /// 就是false
        /// </summary>
        public bool IsBelongLocal { get; set; }
        /// <summary>
        /// 本地
        /// 是否金牌客户
        /// </summary>
        public bool IsGold { get; set; }
        /// <summary>
        /// 最后一次更新定位的时间
        /// </summary>
        public DateTime LastModifyLocationTime { get; set; }
        /// <summary>
        /// 地址是否发生过改变
        /// </summary>
        public bool LocationChanged { get; set; }
        /// <summary>
        /// 账户状态
        /// </summary>
        public int Status { get; set; }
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

        public int AmapOperateType { get; set; }

        public int AmapOriginStatus { get; set; }

        public string AmapPoiAddress { get; set; }

        public string AmapPoiGeoHashCode { get; set; }

        public string AmapPoiId { get; set; }

        public string AmapPoiName { get; set; }

        public string AmapPoiRegionFullName { get; set; }

        public string AmapPoiRegionFullPath { get; set; }

        public long AmapPoiRegionId { get; set; }

        public string AmapPoiType { get; set; }

        public string AmapPoiTypeCode { get; set; }

        public string Attribute1Code { get; set; }

        public string Attribute2Code { get; set; }

        public bool? IsTryAss { get; set; }

        public string StdCustFarmersMarketAttr { get; set; }

        public string StdCustInvestType { get; set; }

        public int? StoreType { get; set; }

        public string UnAssReason { get; set; }

        public string UnAssRemark { get; set; }
    }
}
