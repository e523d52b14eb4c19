using SQLite;
using LanvoBex.Mobile.Stores.Enums;
using System;
using LanvoBex.Mobile.Data;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// Main customer list table. Most columns filtered or sorted on in lists carry their own named
    /// index.
    /// </summary>
    [Table("customer")]
    public class CustomerEntity : BaseEntity<long>, IHasGeolocation
    {
        /// <summary>
        /// 客户类型
        /// 0普通客户
        /// 1 临时客户
        /// 2 待审核客户
        /// </summary>
        [Indexed(Name = "Index_Customer_Type")]
        public int Type { get; set; }

        /// <summary>
        /// Id of the customer photo; null when no photo has been set.
        /// </summary>
        public Int64? PhotoId { get; set; }

        /// <summary>
        /// Indexed so a customer can be found from a photo key.
        /// </summary>
        [Indexed(Name = "Index_Customer_PhotoKey")]
        public String PhotoKey { get; set; }

        /// <summary>
        /// Where the photo key comes from; it is stored as text next to the key.
        /// </summary>
        public String KeySrcType { get; set; }

        /// <summary>
        /// Address of the customer photo, kept next to PhotoKey.
        /// </summary>
        public String PhotoUrl { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        [Indexed(Name = "Index_Customer_Name")]
        public String Name { get; set; }
        /// <summary>
        /// 客户编码
        /// </summary>
        public String Code { get; set; }

        /// <summary>
        /// 客户渠道
        /// </summary>
        [Indexed(Name = "Index_Customer_CustChannelTypeId")]
        public long CustChannelTypeId { get; set; }

        /// <summary>
        /// 客户类型
        /// </summary>
        [Indexed(Name = "Index_Customer_CustTypeId")]
        public long CustTypeId { get; set; }

        /// <summary>
        /// 客户地址
        /// </summary>
        [Indexed(Name = "Index_Customer_Address")]
        public String Address { get; set; }
        /// <summary>
        /// 开始经营时间
        /// </summary>
        public DateTime? DoBillDate { get; set; }
        /// <summary>
        /// 最后拜访时间
        /// </summary>
        [Indexed(Name = "Index_Customer_VisitDate")]
        public DateTime? VisitDate { get; set; }
        /// <summary>
        /// 本地 账户最后拜访时间
        /// </summary>
        [Indexed(Name = "Index_Customer_MyVisitDate")]
        public DateTime? MyVisitDate { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>
        public String Contactor { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        [Indexed(Name = "Index_Customer_TelePhone")]
        public String TelePhone { get; set; }
        /// <summary>
        /// 经度
        /// </summary>
        [Indexed(Name = "Index_Customer_Longitude")]
        public double Longitude { get; set; }
        /// <summary>
        /// 纬度
        /// </summary>
        [Indexed(Name = "Index_Customer_Latitude")]
        public double Latitude { get; set; }
        /// <summary>
        /// 今日是否已经拜访过
        /// </summary>
        [Indexed(Name = "Index_Customer_HasVisit")]
        public bool HasVisit { get; set; }
        /// <summary>
        /// 下次拜访日期
        /// </summary>
        public DateTime? NextPlanVisitDate { get; set; }


        /// <summary>
        /// 本地，客户标准对应表的Id，标准客户Id
        /// </summary>
        [Indexed(Name = "Index_Customer_StdCustId")]
        public long StdCustId { get; set; }

        /// <summary>
        /// 客户等级
        /// </summary>
        public long CustomerLevelId { get; set; }

        /// <summary>
        /// 账户状态
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 分公司
        /// </summary>
        [Indexed(Name = "Index_Customer_BranchId")]
        public long BranchId { get; set; }

        /// <summary>
        /// 供应公司
        /// </summary>
        [Indexed(Name = "Index_Customer_DistributorId")]
        public long DistributorId { get; set; }

        /// <summary>
        /// 经销商合同Id
        /// </summary>
        [Indexed(Name = "Index_Customer_DistributorContractId")]
        public long DistributorContractId { get; set; }

        /// <summary>
        /// 所属公司
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 本地
        /// 客户体系Id
        /// </summary>
        public long CustomerSystemId { get; set; }

        /// <summary>
        /// 本地使用
        /// 组织Id
        /// </summary>
        [Indexed(Name = "Index_Customer_OrgId")]
        public long OrgId { get; set; }

        /// <summary>
        /// 商圈
        /// </summary>
        [Indexed(Name = "Index_Customer_BussLineId")]
        public long BussLineId { get; set; }

        /// <summary>
        /// 区域ID
        /// </summary>
        [Indexed(Name = "Index_Customer_RegionId")]
        public long RegionId { get; set; }

        /// <summary>
        /// Indexed so customers can be filtered by region path.
        /// </summary>
        [Indexed(Name = "Index_Customer_RegionFullPath")]
        public string RegionFullPath { get; set; }

        /// <summary>
        /// Readable region name for display; not indexed.
        /// </summary>
        public string RegionFullName { get; set; }

        /// <summary>
        /// 本地 GeoHash编码，用于排序
        /// </summary>
        [Indexed(Name = "Index_Customer_GeoHashCode")]
        public string GeoHashCode { get; set; }

        /// <summary>
        /// 本地
        /// 是否金牌客户
        /// </summary>
        [Indexed(Name = "Index_Customer_IsGold")]
        public bool IsGold { get; set; }

        /// <summary>
        /// 本地 是否关联客户
        /// </summary>
        public bool IsRelFcCust { get; set; }

        /// <summary>
        /// 本地 客户来源于那个系统
        /// </summary>
        public int SourceSysType { get; set; }

        /// <summary>
        /// 本地 是否在门店治理中
        /// </summary>
        [Indexed(Name = "Index_Customer_IsImageStore")]
        public bool IsImageStore { get; set; }

        /// <summary>
        /// 本地 拼音码
        /// </summary>
        [Indexed(Name = "Index_Customer_PinCode")]
        public string PinCode { get; set; }
        /// <summary>
        /// 本地 是否所属企业
        /// </summary>
        public bool IsWelnoto { get; set; }

        /// <summary>
        /// 客户小类
        /// </summary>
        [Indexed(Name = "Index_Customer_CustSmallTypeId")]
        public long CustSmallTypeId { get; set; }

        /// <summary>
        /// 客户小小类
        /// </summary>
        [Indexed(Name = "Index_Customer_CustTinyTypeId")]
        public long CustTinyTypeId { get; set; }

        /// <summary>
        /// N类客户 分类
        /// </summary>
        [Indexed(Name = "Index_Customer_DalviTorClass")]
        public int? DalviTorClass { get; set; }
        /// <summary>
        /// 是否是N类客户
        /// </summary>
        [Indexed(Name = "Index_Customer_IsDalviTorCust")]
        public bool IsDalviTorCust { get; set; }

        /// <summary>
        /// 客户分级Id
        /// </summary>
        [Indexed(Name = "Index_Customer_CustomerLable")]
        public int CustomerLable { get; set; }
        /// <summary>
        /// 客户分级名称
        /// </summary>
        [Indexed(Name = "Index_Customer_CustomerLableName")]
        public string CustomerLableName { get; set; }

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
        /// 商场
        /// </summary>
        public long? MarketId { get; set; }

        /// <summary>
        /// Name of the mall that MarketId points to, kept for display.
        /// </summary>
        public string MarketName { get; set; }

        /// <summary>
        /// 售卖品项	
        /// </summary>
        public string CustomerSalesLabel { get; set; }
        /// <summary>
        /// 点餐单价	
        /// </summary>
        public decimal? AverageExpense { get; set; }

        /// <summary>
        /// 分客户分类
        /// </summary>
        [Indexed(Name = "Index_Customer_CustGroupId")]
        public long CustGroupId { get; set; }
        /// <summary>
        /// 简称
        /// </summary>
        [Indexed(Name = "Index_Customer_SimpleName")]
        public string SimpleName { get; set; }


        /// <summary>
        /// 活动状态：-1其他 1已开户 2未开户 3未生意 4搬迁店 5潜在客户
        /// </summary>
        [Indexed(Name = "Index_Customer_ActivityStatus")]
        public int ActivityStatus { get; set; }

        /// <summary>
        /// 标准客户状态(1-导入; 2-挖掘; 3-确认; 4-开发中; 5-生效; 6-挂起; 7-撤销; 8-注销)
        /// </summary>
        [Indexed(Name = "Index_Customer_StdCusStatus")]
        public int? StdCusStatus { get; set; }

        /// <summary>
        /// 是否门店(客户小类为710010010的不是门店)
        /// </summary>
        public bool IsShop { get; set; }

        /// <summary>
        /// 客户名称拼音全拼
        /// </summary>
        public string PinyinFull { get; set; }

        /// <summary>
        /// 客户名称拼音简拼
        /// </summary>
        public string PinyinAbbr { get; set; }

        public string AMapPoiId { get; set; }
        public bool? IsTryAss { get; set; }
        public bool IsAutoCreateFromAmap { get; set; }
        public bool? IsAmapCompleted { get; set; }
        public string VerifyType { get; set; }
        public int? VerifyStatus { get; set; }
        public string VerifyRemark { get; set; }
        public long? SaleLineId { get; set; }
        public string SaleLineName { get; set; }
        public bool? HasPriceSet { get; set; }
        public string StdCustInvestType { get; set; }
        public string StdCustFarmersMarketAttr { get; set; }
        public string StdCustClassification { get; set; }
        public string StdCustVisitFrequency { get; set; }
        public decimal? RennorixCouponAmount { get; set; }
        public bool? IsShopTop { get; set; }
        public bool? IsSaleReportCommit { get; set; }
        public bool? IsMovingSellCommit { get; set; }

        public string CustomerSystemName { get; set; }
    }
}
