using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Models.Customer.Cp
{
    /// <summary>
    /// 标杆客户详情
    /// </summary>
    public class CpStandardCustomerDetailDto : IBusinessCustomerDto
    {
        /// <summary>
        /// Primary key of the benchmark customer; also exposed through the interface as CustomerId.
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 客户编码
        /// </summary>
        public string StandardCustomerCode { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string StandardCustomerName { get; set; }

        /// <summary>
        /// Business line the customer belongs to.
        /// </summary>
        public long BussLineId { get; set; }

        /// <summary>
        /// 客户渠道
        /// </summary>
        public string StandardCustomerChannel { get; set; }

        /// <summary>
        /// Channel code held as a number, separate from the channel name and the Mdp channel id
        /// below.
        /// </summary>
        public long StandardCustomerChannelCode { get; set; }

        /// <summary>
        /// 客户渠道Mdp
        /// </summary>
        public long StandardCustomerChannelId { get; set; }

        /// <summary>
        /// 客户类别
        /// </summary>
        public string StandardCustomerType { get; set; }

        /// <summary>
        /// 客户类型MdpId
        /// </summary>
        public string StandardCustomerTypeId { get; set; }

        /// <summary>
        /// 客户类型Code
        /// </summary>
        public string StandardCustomerTypeCode { get; set; }

        /// <summary>
        /// 客户级别Id
        /// </summary>
        public long? StandardCustomerLevelId { get; set; }

        /// <summary>
        /// 客户级别
        /// </summary>
        public string StandardCustomerLevel { get; set; }
        /// <summary>
        /// 占用面积
        /// </summary>
        public string TakeArea { get; set; }

        /// <summary>
        /// 油格数
        /// </summary>
        public Double OilShelfNum { get; set; }
        /// <summary>
        /// 陈列量
        /// </summary>
        public Double OilGroundPromotion { get; set; }
        /// <summary>
        /// 是否独立收银台 1:是  0：否
        /// </summary>
        public int IndependentCheckstand { get; set; }
        /// <summary>
        /// 客户体系
        /// </summary>
        public string StandardCustomerSystem { get; set; }

        /// <summary>
        /// 客户体系Id
        /// </summary>
        public long? StandardCustomerSystemId { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public string IsValidString { get; set; }
        /// <summary>
        /// 是否属本地客户
        /// </summary>
        public bool IsBelongLocal { get; set; }

        /// <summary>
        /// Text form of IsBelongLocal as sent by the server; the two are not kept in sync by this
        /// class.
        /// </summary>
        public string IsBelongLocalString { get; set; }
        /// <summary>
        /// 是否是金牌客户：1是 0否
        /// </summary>
        public bool IsGold { get; set; }

        /// <summary>
        /// 最近修改人
        /// </summary>
        public string ModifyUser { get; set; }

        /// <summary>
        /// 最近修改人ID
        /// </summary>
        public long? ModifyUserId { get; set; }

        /// <summary>
        /// 最近修改时间
        /// </summary>
        public DateTime ModifyTime { get; set; }
        /// <summary>
        /// 省份
        /// </summary>
        public string Province { get; set; }
        /// <summary>
        /// 城市
        /// </summary>
        public string City { get; set; }
        /// <summary>
        /// 区县
        /// </summary>
        public string County { get; set; }
        /// <summary>
        /// 城镇街道
        /// </summary>
        public string Town { get; set; }
        /// <summary>
        /// 小区村
        /// </summary>
        public string Community { get; set; }

        /// <summary>
        /// 经度
        /// </summary>
        public double Longitude { get; set; }

        /// <summary>
        /// 纬度
        /// </summary>
        public double Latitude { get; set; }

        /// <summary>
        /// Full address text; the structured parts are in the fields above and in AddressInfo.
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// Creation time; a missing value deserializes to DateTime.MinValue because the type is not
        /// nullable.
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 客户门店条码信息
        /// </summary>
        public List<CustomerInStandardCustomerDto> CustomerList { get; set; }
        /// <summary>
        /// 标杆客户门头照照片
        /// </summary>
        [JsonProperty("PhotoList")]
        public List<CustomerPhotoDto> CustomerPhotos { get; set; }

        /// <summary>
        /// 地址信息
        /// </summary>
        public AddressInfo AddressInfo { get; set; }


        /// <summary>
        /// Interface members are excluded from JSON so they are not sent as duplicates of the
        /// Standard-prefixed fields.
        /// </summary>
        [JsonIgnore]
        public string CustomerName => StandardCustomerName;
        [JsonIgnore]
        public string CustomerCode => StandardCustomerCode;

        /// <summary>
        /// Unlike the two members above, this one carries no JsonIgnore, so Newtonsoft.Json writes
        /// it alongside Id when serializing.
        /// </summary>
        public long CustomerId => Id;

        /// <summary>
        /// 渠道类型（客户渠道Mdp）
        /// </summary>
        [JsonIgnore]
        public long ChannelTypeId => StandardCustomerChannelId;
    }
}
