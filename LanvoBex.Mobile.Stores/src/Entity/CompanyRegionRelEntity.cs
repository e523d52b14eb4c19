using LanvoBex.Mobile.Data;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 公司区域关系表
    /// </summary>
    [Table("company_region_rel")]
    public class CompanyRegionRelEntity : BaseEntity<Int64>
    {

        /// <summary>
        /// 公司Id
        /// </summary>
        public Int64 CompanyId
        {
            // With RegionId this links a company to a region; nothing here declares the pair
            // unique.
            get;
            set;
        }

        /// <summary>
        /// 区域Id
        /// </summary>
        public Int64 RegionId
        {
            get;
            set;
        }

        /// <summary>
        /// 备注
        /// </summary>
        public String Remark
        {
            // The province, city and county names and ids below repeat region data on this row so
            // searches need no join.
            get;
            set;
        }

        #region 区域信息扩展，方便搜索

        /// <summary>
        /// 省
        /// </summary>
        public String ProvinceName { get; set; }

        /// <summary>
        /// 市
        /// </summary>
        public String CityName { get; set; }

        /// <summary>
        /// 县
        /// </summary>
        public String CountyName { get; set; }

        /// <summary>
        /// 县
        /// </summary>
        public Int64 CountyId { get; set; }

        /// <summary>
        /// 市
        /// </summary>
        public Int64 CityId { get; set; }


        /// <summary>
        /// 省
        /// </summary>
        public Int64 ProvinceId { get; set; }

        #endregion
    }
}
