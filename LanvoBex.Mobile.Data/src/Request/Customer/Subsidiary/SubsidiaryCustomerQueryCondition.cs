/*
 * Holds the filter set for searching subsidiary customers: ids, text search, channel, type, label,
 * organization, market and location filters, plus map-selection flags. Most filters are nullable,
 * so each one can stay null instead of holding false or zero. Clone returns a new condition with
 * every property copied. Scalar values are independent afterwards, but list-valued filters point
 * to the same List instances in both objects.
 */
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Request.Customer.Subsidiary;

/// <summary>
/// IsResetSelect and IsMapSelect are plain bools, unlike the nullable filters, so they always carry
/// a value and are false by default.
/// </summary>
public class SubsidiaryCustomerQueryCondition 
    {
        #region 查询条件
        /// <summary>
        /// 客户ID
        /// </summary>
        public List<long>? Ids { get; set; }

        /// <summary>
        /// 客户编码或者名称
        /// </summary>
        public string? CodeOrName { get; set; }

        /// <summary>
        /// 首字母
        /// </summary>
        public string? PinCode { get; set; }

        /// <summary>
        /// 详细地址
        /// </summary>
        public string? DetalAddr { get; set; }

        /// <summary>
        /// 客户渠道Id
        /// </summary>
        public List<long>? CustChannelTypeIds { get; set; }

        /// <summary>
        /// 客户标签
        /// </summary>
        public List<CustomerLabelState>? CustomerLables { get; set; }

        /// <summary>
        /// 客户类型Id
        /// </summary>
        public List<long>? CustTypeIds { get; set; }

        /// <summary>
        /// 价格套Id
        /// </summary>
        public long? PriceSetId { get; set; }

        /// <summary>
        /// 分公司Id
        /// </summary>
        public long? CompBranchId { get; set; }

        /// <summary>
        /// 是否生效
        /// </summary>
        public bool? IsValid { get; set; }

        /// <summary>
        /// Nullable like the other flag filters; Clone copies whatever value it holds, including
        /// null.
        /// </summary>
        public bool? IsWelnoto { get; set; }

        /// <summary>
        /// 区域Id
        /// </summary>
        public long? CustRegionId { get; set; }

        /// <summary>
        /// 经度
        /// </summary>
        public double? Longitude { get; set; }

        /// <summary>
        /// 纬度
        /// </summary>
        public double? Latitude { get; set; }

        /// <summary>
        /// 业务员Id
        /// </summary>
        public List<long>? EmpIds { get; set; }

        /// <summary>
        /// 重置地图选中
        /// </summary>
        public bool IsResetSelect { get; set; }

        /// <summary>
        /// 地图选中省市查询
        /// </summary>
        public bool IsMapSelect { get; set; }

        /// <summary>
        /// 下次拜访类型
        /// </summary>
        public List<int>? NextVisitTypes { get; set; }

        /// <summary>
        /// 是否影像店
        /// </summary>
        public bool? IsImageStore { get; set; }

        /// <summary>
        /// 是否快速创建
        /// </summary>
        public bool? IsQuick { get; set; }

        /// <summary>
        /// 分公司Id集合
        /// </summary>
        public List<long>? OrgIds { get; set; }

        /// <summary>
        /// 商圈ID集合
        /// </summary>
        public List<long>? BusOfficeIds { get; set; }

        /// <summary>
        /// 市场Id集合
        /// </summary>
        public List<long>? MarketIds { get; set; }
        #endregion

        /// <summary>
        /// The copy is shallow. Ids, CustChannelTypeIds, CustomerLables, CustTypeIds, EmpIds,
        /// NextVisitTypes, OrgIds, MarketIds and BusOfficeIds end up as the same List instances in
        /// both objects, so adding to a list through the copy also changes the original. Assign a
        /// new list when the copy must stay separate. The class does not implement ICloneable, so
        /// this method can only be called through the concrete type.
        /// </summary>
        public SubsidiaryCustomerQueryCondition Clone() => new SubsidiaryCustomerQueryCondition()
        {
            Ids = Ids,
            CodeOrName = CodeOrName,
            PinCode = PinCode,
            DetalAddr = DetalAddr,
            CustChannelTypeIds = CustChannelTypeIds,
            CustomerLables = CustomerLables,
            CustTypeIds = CustTypeIds,
            PriceSetId = PriceSetId,
            CompBranchId = CompBranchId,
            IsValid = IsValid,
            IsWelnoto = IsWelnoto,
            CustRegionId = CustRegionId,
            Longitude = Longitude,
            Latitude = Latitude,
            EmpIds = EmpIds,
            IsResetSelect = IsResetSelect,
            IsMapSelect = IsMapSelect,
            NextVisitTypes = NextVisitTypes,
            IsImageStore = IsImageStore,            
            OrgIds = OrgIds,
            MarketIds = MarketIds,
            BusOfficeIds = BusOfficeIds,
            IsQuick = IsQuick,
        };
}
