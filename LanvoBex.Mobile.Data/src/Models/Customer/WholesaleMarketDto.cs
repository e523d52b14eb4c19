using System;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    public class WholesaleMarketDto
    {
        /// <summary>
        /// Location goes only down to city, as id and name pairs; district text goes in Remark.
        /// </summary>
        public string Name { get; set; }

        public string Code { get; set; }

        /// <summary>
        /// 批发市场类型
        /// </summary>
        public string MarketType { get; set; }


        /// <summary>
        /// 省ID
        /// </summary>
        public long ProvinceId { get; set; }

        /// <summary>
        /// 省名称
        /// </summary>
        public string ProvinceName { get; set; }

        /// <summary>
        /// 市Id
        /// </summary>
        public long CityId { get; set; }

        /// <summary>
        /// 市名称
        /// </summary>
        public string CityName { get; set; }

        /// <summary>
        /// 城区信息
        /// </summary>
        public string Remark{ get; set; }

        /// <summary>
        /// 是否有效名称
        /// </summary>
        public string IsValidName { get; set; }

        /// <summary>
        /// IsValidName is separate display text; changing IsValid does not update it.
        /// </summary>
        public bool IsValid { get; set; }
        /// <summary>
        /// The audit times below are nullable here, so a missing time reads as null, not
        /// DateTime.MinValue.
        /// </summary>
        public long CreateUserId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CreateTime { get; set; }

        public long ModifyUserId { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? ModifyTime { get; set; }

        public string CreateUserName { get; set; }

        public string ModifyUserName { get; set; }

        public long Id { get; set; }

    }
}
