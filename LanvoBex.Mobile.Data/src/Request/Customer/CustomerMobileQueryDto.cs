using LanvoBex.Mobile.Data.Enums;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Customer
{
    /// <summary>
    /// Filter for customers on mobile. IsResetSelect defaults to true and IsMapSelect to false; any
    /// other null is left unset.
    /// </summary>
    public class CustomerMobileQueryDto
    {
        /// <summary>
        /// An empty constructor keeps the type creatable by the serializer and by object
        /// initializers.
        /// </summary>
        public CustomerMobileQueryDto()
        {
        }

        /// <summary>
        /// 客户Id的集合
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
        /// 事业部Id集合
        /// </summary>
        public List<long> BussLineIds { get; set; }

        /// <summary>
        /// 渠道类型Id集合
        /// </summary>

        public List<long> CustChannelTypeIds { get; set; }

        /// <summary>
        /// 客户类型Id集合
        /// </summary>
        public List<long> CustTypeIds { get; set; }

        /// <summary>
        /// 小类型Id集合
        /// </summary>
        public List<long> CustSmallTypeIds { get; set; }

        /// <summary>
        /// 微类型Id集合
        /// </summary>
        public List<long> CustTinyTypeIds { get; set; }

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

        public decimal? Longitude { get; set; }

        /// <summary>
        /// 纬度
        /// </summary>
        public decimal? Latitude { get; set; }

        /// <summary>
        /// 交易状态(VBB系统提供)
        /// </summary>
        public int? TranStatus { get; set; }

        /// <summary>
        /// 用户Id集合
        /// </summary>
        public List<long> EmpIds { get; set; }

        /// <summary>
        /// 地址geohash码
        /// </summary>
        public string GeoHashCode { get; set; }

        /// <summary>
        /// 用户是否重置选择条件
        /// </summary>
        public bool? IsResetSelect { get; set; } = true;

        /// <summary>
        /// 不包含 客户Id集合
        /// </summary>
        public List<long> NoIds { get; set; }

        /// <summary>
        /// 是否查询fc客户
        /// </summary>
        public bool? IsFCCustomer { get; set; }

        /// <summary>
        /// 来源系统Id类型： 0：VBB 1：CP 2：FC
        /// </summary>
        public List<int> SourceSysTypeIds { get; set; }

        /// <summary>
        /// 是否判断有无坐标
        /// </summary>
        public bool? LatLongLength { get; set; }
       
        /// <summary>
        /// 客户标签
        /// </summary>
        public List<int> CustomerLables { get; set; }

        /// <summary>
        /// 下次拜访类型
        /// </summary>
        public List<int> NextVisitTypes { get; set; }
        
        /// <summary>
        /// 地图选取客户追加条件(拜访、订单、稽查)
        /// </summary>
        public bool? IsMapSelect { get; set; } = false;

        /// <summary>
        /// 是否包含无地图建档数据(客户)
        /// </summary>
        public bool? IsImageStore { get; set; }

        /// <summary>
        /// Nullable flag; null leaves it unset.
        /// </summary>
        public bool? ExportImage { get; set; }

        /// <summary>
        /// 所属区域全路径
        /// </summary>
        public string CustRegionFullPath { get; set; }

        /// <summary>
        /// 是否是连锁
        /// </summary>
        public bool? IsChain { get; set; }

        /// <summary>
        /// 连锁Id集合
        /// </summary>
        public List<long> ChainIds { get; set; }

        /// <summary>
        /// 客户销售标签
        /// </summary>
        public List<string> CustomerSalesLabels { get; set; }
        /// <summary>
        /// 批发市场Id集合
        /// </summary>
        public List<long> MarketIds { get; set; }

        /// <summary>
        /// NType分类
        /// </summary>
        public int? DalviTorClass { get; set; }

        /// <summary>
        /// 是否NType客户
        /// </summary>
        public bool? IsDalviTorCust { get; set; }

        /// <summary>
        /// 是否已定位
        /// </summary>
        public bool? IsLocation { get; set; }

        /// <summary>
        /// 是否是今日拜访
        /// </summary>
        public bool? IsTodayVisit { get; set; }
    }
}
