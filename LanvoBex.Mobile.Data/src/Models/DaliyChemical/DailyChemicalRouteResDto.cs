using LanvoBex.Mobile.Data.Enums;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.DaliyChemical
{
    /// <summary>
    /// 拜访路线返回数据的Dto
    /// </summary>
    public class DailyChemicalRouteResDto
    {
        /// <summary>
        /// 线路名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 线路编码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 线路ID
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 线路详情
        /// </summary>
        public List<RouteDetail> Details { get; set; }

        /// <summary>
        /// 门店数量
        /// </summary>
        public int ShopCount => Details?.Count ?? 0;

        /// <summary>  
        /// 创建人名称
        /// </summary>
        public string CreateUserName { get; set; }
        /// <summary>
        /// 修改人名称
        /// </summary>
        public string ModifyUserName { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime ModifyTime { get; set; }
    }

    /// <summary>
    /// 线路详情中的明细Dto
    /// </summary>
    public class RouteDetail
    {
        /// <summary>
        /// 门店标准Id
        /// </summary>
        public long StandardShopID { get; set; }
    }
}
