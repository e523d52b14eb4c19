/*
 * Filters a paged customer list by text, org, customer system, region path, position, channel,
 * type and label lists, and many optional yes/no flags. A null flag leaves that condition unset.
 * FilteredCustomerIds, NotIncludeCustomerIds and IsMustIncludeFilteredCustomers carry customer ids
 * to include or exclude.
 */
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Request.Customer.Cp
{
    public class ListQueryCondition
    {
        public int PageNum { get; set; }

        public int PageSize { get; set; }

        public string CodeOrName { get; set; }

        public long? OrgId { get; set; }

        public long? CustSystemId { get; set; }

        public string RegionFullPath { get; set; }

        /// <summary>
        /// Longitude and Latitude are nullable, so a query can leave out a position.
        /// </summary>
        public double? Longitude { get; set; }

        public double? Latitude { get; set; }

        public List<long> CustChannelTypeIds { get; set; }

        public List<long> CustTypeIds { get; set; }

        public List<long> CustomerLables { get; set; }

        /// <summary>
        /// Has no setter and always returns true, so every instance reports IsValid as true.
        /// </summary>
        public bool IsValid
        {
            get { return true; }
        }

        /// <summary>
        /// IsGold and IsShop are tri-state: null, true or false.
        /// </summary>
        public bool? IsGold { get; set; }

        public bool? IsShop { get; set; }

        public bool IsResetSelect { get; set; }

        /// <summary>
        /// NextVisitType and LastVisitType are not nullable, so when unset they hold the enum's
        /// zero value.
        /// </summary>
        public CpPlanVisitType NextVisitType { get; set; }

        public LatelyVisitType LastVisitType { get; set; }

        public CpActiveType? MarketActivityType { get; set; }

        public bool? IsPhoto { get; set; }

        public bool? IsLocation { get; set; }

        public bool? IsRelationAmap { get; set; }

        public bool? IsWelnoto { get; set; }

        /// <summary>
        /// 标准客户分类 -- dic_cust_classification
        /// </summary>
        public List<string> StdCustClassifications { get; set; }

        /// <summary>
        /// 获客计划已包含的客户Id 列表
        /// </summary>
        public List<long> FilteredCustomerIds { get; set; }

        /// <summary>
        /// 活动 不参加 即活动与此列表全部默认不选,例如搜刮分销参加活动不能选即将列表传入(包含放弃)
        /// </summary>
        public List<long> NotIncludeCustomerIds { get; set; }

        /// <summary>
        /// 是否必须包含 FilteredCustomerIds 客户 默认false, 主要获客计划用
        /// </summary>
        public bool IsMustIncludeFilteredCustomers { get; set; }

        /// <summary>
        ///         /// 是否是店中店（3276版本）
        /// </summary>
        public bool? IsShopTop { get; set; }
        
        /// <summary>
        /// 查询有策划市场出货客户
        /// </summary>
        public bool? IsSaleReportCommit { get; set; }
        
        /// <summary>
        ///  查询动销客户
        /// </summary>
        public bool? IsMovingSellCommit { get; set; }
    }
}
