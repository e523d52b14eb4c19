/*
 * Customer search filter that can be copied through ICloneable. Nullable members stay null unless
 * the caller sets them, while the plain bool flags default to false. Clone builds a new instance
 * from the properties named in its initializer. The explicit ICloneable.Clone forwards to the
 * typed Clone, so callers holding the interface get the same copy as a boxed object.
 */
using LanvoBex.Mobile.Data.Enums;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Customer
{
    public class CustomerQueryCondition : ICloneable
    {
        /// <summary>
        /// A list reference that Clone shares with the copy instead of duplicating.
        /// </summary>
        public List<long> Ids { get; set; }

        /// <summary>
        /// 客户编码或名称
        /// </summary>
        public string CodeOrName { get; set; }

        /// <summary>
        /// 助记码
        /// </summary>
        public string PinCode { get; set; }

        /// <summary>
        /// 详细地址
        /// </summary>
        public string DetalAddr { get; set; }
        /// <summary>
        /// 渠道Id集合
        /// </summary>
        public List<long> CustChannelTypeIds { get; set; }
        /// <summary>
        /// 客户标签
        /// </summary>
        public List<CustomerLabelState> CustomerLables { get; set; }
        /// <summary>
        /// 是否我的客户
        /// </summary>
        public bool? IsShop { get; set; }

        public List<long> CustTypeIds { get; set; }
        /// <summary>
        /// 价格体系Id
        /// </summary>
        public long? PriceSetId { get; set; }

        /// <summary>
        /// 所属SA Id
        /// </summary>
        public long? CompBranchId { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool? IsValid { get; set; }

        /// <summary>
        /// 是否平台客户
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
        /// 用户Id集合
        /// </summary>
        public List<long> EmpIds { get; set; }

        /// <summary>
        /// 用户是否重置选择条件
        /// </summary>
        public bool IsResetSelect { get; set; }

        /// <summary>
        /// 地图选取客户追加条件(拜访、订单)
        /// </summary>
        public bool IsMapSelect { get; set; }

        /// <summary>
        /// 下次拜访类型
        /// </summary>
        public List<int> NextVisitTypes { get; set; }

        /// <summary>
        /// 是否包含无地图建档数据(客户)
        /// </summary>
        public bool? IsImageStore { get; set; }

        /// <summary>
        /// 是否已定位
        /// </summary>
        public bool? IsLocation { get; set; }
        public bool? IsDalviTorCust { get; set; }
        public DalviTor? DalviTorClass { get; set; }
        /// <summary>
        /// A non-nullable enum, so it holds the enum's zero value when not assigned.
        /// </summary>
        public JumpeType jumpeType { get; set; }
        public bool? IsDetailDownloaded { get; set; }
        public string SimpleName { get; set; }
        public string CustomerAddress { get; set; }
        public long? CouponId { get; set; }

        /// <summary>
        /// Makes a shallow copy. List members such as Ids, CustChannelTypeIds, CustomerLables,
        /// EmpIds and NextVisitTypes are assigned by reference, so adding to a list through the
        /// copy also changes the original's list. Only the properties named in this initializer
        /// carry over. A property added to the class stays at its default in the copy until it is
        /// added here as well.
        /// </summary>
        public CustomerQueryCondition Clone()
        {
            return new CustomerQueryCondition()
            {
                Ids = this.Ids,
                CodeOrName = this.CodeOrName,
                PinCode = this.PinCode,
                DetalAddr = this.DetalAddr,
                CustChannelTypeIds = this.CustChannelTypeIds,
                CustomerLables = this.CustomerLables,
                CustTypeIds = this.CustTypeIds,
                PriceSetId = this.PriceSetId,
                CompBranchId = this.CompBranchId,
                IsValid = this.IsValid,
                IsWelnoto = this.IsWelnoto,
                CustRegionId = this.CustRegionId,
                Longitude = this.Longitude,
                Latitude = this.Latitude,
                EmpIds = this.EmpIds,
                IsResetSelect = this.IsResetSelect,
                IsMapSelect = this.IsMapSelect,
                NextVisitTypes = this.NextVisitTypes,
                IsImageStore = this.IsImageStore,
                IsDalviTorCust = this.IsDalviTorCust,
                DalviTorClass = this.DalviTorClass,
                IsLocation = this.IsLocation,
                CouponId = this.CouponId
            };
        }

        /// <summary>
        /// The explicit interface form returns the typed copy as object, so both Clone paths yield
        /// an identical result.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
