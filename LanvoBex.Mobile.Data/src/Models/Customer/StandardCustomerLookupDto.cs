/*
 * Extends the base lookup item with a standard customer's business line, classification ids,
 * location, shelf count and remarks. Each classification id is paired with a display name: channel
 * with CustChannelTypeName, type with CustTypeName, level with CustomerLevelName and customer
 * system with CusSysName. RegionId is paired with RegionFullName.
 */
namespace LanvoBex.Mobile.Data.Models.Customer
{
    public class StandardCustomerLookupDto : BaseLookUpDto
    {
        public long ClientStdId { get; set; }
        public long BussLineId { get; set; }
        public long CustChannelTypeId { get; set; }
        public long CustTypeId { get; set; }
        public long CustomerLevelId { get; set; }
        public bool IsBelongLocal { get; set; }
        public string Address { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// Longitude and Latitude are strings here, unlike the decimal coordinates in
        /// StandardCustomerDto, so callers must parse them before any numeric use.
        /// </summary>
        public string Longitude { get; set; }
        public string Latitude { get; set; }
        public long RegionId { get; set; }
        public string SimpleName { get; set; }

        /// <summary>
        /// 食用油进货货架数量
        /// </summary>
        public decimal OilShelfNum { get; set; }

        /// <summary>
        /// 扩展备注
        /// </summary>
        public string ExtRemark { get; set; }

        /// <summary>
        /// 客户系统
        /// </summary>
        public long CusSysId { get; set; }

        /// <summary>
        /// 渠道名称
        /// </summary>
        public string CustChannelTypeName { get; set; }
        /// <summary>
        /// 客户类型名称
        /// </summary>
        public string CustTypeName { get; set; }


        /// <summary>
        /// 客户等级名称
        /// </summary>
        public string CustomerLevelName { get; set; }

        /// <summary>
        /// 地区
        /// </summary>
        public string RegionFullName { get; set; }


        /// <summary>
        /// 客户系统名称
        /// </summary>
        public string CusSysName { get; set; }

    }
}
