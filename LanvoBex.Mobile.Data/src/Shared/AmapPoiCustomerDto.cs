using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Data.Shared
{
    /// <summary>
    /// 高德地图客户关联正式返回结果
    /// </summary>
    public class AmapPoiCustomerDto
    {
        /// <summary>
        /// 地图Id
        /// </summary>
        public string AmapId { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 地图Poi类型
        /// </summary>
        public IEnumerable<string> Types
        {
            // Computed on every read from Type and never stored.
            get
            {
                // A null, empty or whitespace Type gives an empty list, never null.
                if (string.IsNullOrWhiteSpace(this.Type))
                    return new List<string>();
                // Each "|"-separated entry keeps only its last ";" part. For example "a;b;c|d;e"
                // gives ["c", "e"], which TypeName shows as "c | e".
                return this.Type.Split("|").Select(t => t.Split(";").LastOrDefault())
                    .ToList();
            }
        }

        /// <summary>
        /// 地图Poi类型名称
        /// </summary>
        public string TypeName => string.Join(" | ", this.Types);

        /// <summary>
        /// 地图Poi类型Code
        /// </summary>
        public string TypeCode { get; set; }

        /// <summary>
        /// 所属地区
        /// </summary>
        public long? RegionId { get; set; }

        /// <summary>
        /// 所属地区名称
        /// </summary>
        public string RegionFullName { get; set; }

        /// <summary>
        /// 所属地区路径
        /// </summary>
        public string RegionFullPath { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 经度
        /// </summary>
        public double? Longitude { get; set; }

        /// <summary>
        /// 纬度
        /// </summary>
        public double? Latitude { get; set; }

        /// <summary>
        /// GEO HASH值
        /// </summary>
        public string GeoHashCode { get; set; }

        /// <summary>
        /// 是否在管辖范围
        /// </summary>
        public bool IsInScopedRegion { get; set; }

        /// <summary>
        /// 是否存在
        /// </summary>
        public bool Exists { get; set; }


        /// <summary>
        /// 标准客户Id
        /// </summary>
        public long? StdCustId { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public int? Status { get; set; }

        /// <summary>
        /// 关联分部名称
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        /// 关联分部状态
        /// </summary>
        public int BranchRelStatus { get; set; }

        /// <summary>
        /// 分部关联的客户名称
        /// </summary>
        public string BranchRelCustName { get; set; }

        /// <summary>
        /// 分部关联的客户Id
        /// </summary>
        public long? BranchRelCustId { get; set; }

        /// <summary>
        /// 距离
        /// </summary>
        public double Distance { get; set; }

        /// <summary>
        /// 客户类型名称
        /// </summary>
        public string CustTypeName { get; set; }
    }
}
