using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Shared.Customer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// Detail view of a standard customer that also serves as an ICpCustomerDto. The interface
    /// members map onto the inherited StandardCustomer fields rather than storing values of their
    /// own.
    /// </summary>
    public class StandardCustomerDetailDto : CustomerBaseInfo, ICpCustomerDto
    {
        /// <summary>
        /// 业务线标识，10：油脂业务线
        /// </summary>
        public long BussLineId { get; set; }
        /// <summary>
        /// 标准客户渠道
        /// </summary>
        public string StandardCustomerChannel { get; set; }
        /// <summary>
        /// 渠道CODE
        /// </summary>
        public string StandardCustomerChannelCode { get; set; }
        /// <summary>
        /// 标准客户渠道Id
        /// </summary>
        public long StandardCustomerChannelId { get; set; }
        /// <summary>
        /// 标准客户类型
        /// </summary>
        public string StandardCustomerType { get; set; }
        /// <summary>
        /// 标准客户类型Id
        /// </summary>
        public long StandardCustomerTypeId { get; set; }

        /// <summary>
        /// 标准客户类型Code,规定的标识
        /// </summary>
        public string StandardCustomerTypeCode { get; set; }
        /// <summary>
        /// 等级Id
        /// </summary>
        public long StandardCustomerLevelId { get; set; }
        /// <summary>
        /// 标准客户等级
        /// </summary>
        public string StandardCustomerLevel { get; set; }
        /// <summary>
        /// 进货店面面积
        /// </summary>
        public decimal TakeArea { get; set; }
        /// <summary>
        /// 食用油进货货架数
        /// </summary>
        public decimal OilShelfNum { get; set; }
        /// <summary>
        /// 油地面促销和箱型费用投入
        /// </summary>
        public decimal OilGroundPromotion { get; set; }
        /// <summary>
        /// 是否独立收银处（0：不是，1：是）
        /// </summary>
        public int IndependentCheckstand { get; set; }
        /// <summary>
        /// 地区全路径名称
        /// </summary>
        public string Region { get; set; }
        /// <summary>
        /// 地区标识
        /// </summary>
        public long RegionId { get; set; }
        /// <summary>
        /// 标准客户系统
        /// </summary>
        public string StandardCustomerSystem { get; set; }
        /// <summary>
        /// 标准客户系统标识
        /// </summary>
        public long? StandardCustomerSystemId { get; set; }
        /// <summary>
        /// 标准客户绑定客户信息
        /// </summary>
        public List<CustomerInStandardCustomerDto> CustomerList { get; set; }
        /// <summary>
        /// 是否有效
        /// </summary>
        public string IsValidString { get; set; }
        /// <summary>
        /// 标准客户是否本土（0：否，1：是）
        /// </summary>
        public bool IsBelongLocal { get; set; }
        /// <summary>
        /// 标准客户是否本土（0：否，1：是）
        /// </summary>
        public string IsBelongLocalString { get; set; }
        /// <summary>
        /// 金牌经销商
        /// </summary>
        public bool IsGold { get; set; }
        /// <summary>
        /// 金牌经销商
        /// </summary>
        public string IsGoldString { get; set; }


        /// <summary>
        /// 修改人
        /// </summary>
        public string ModifyUser { get; set; }
        /// <summary>
        /// 修改人标识
        /// </summary>
        public long ModifyUserId { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime ModifyTime { get; set; }

        /// <summary>
        /// /省
        /// </summary>
        public string Province { get; set; }
        /// <summary>
        /// 市
        /// </summary>
        public string City { get; set; }
        /// <summary>
        /// 区
        /// </summary>
        public string County { get; set; }
        /// <summary>
        /// 镇
        /// </summary>
        public string Town { get; set; }
        /// <summary>
        /// 社区
        /// </summary>
        public string Community { get; set; }
        /// <summary>
        /// Overrides the base as a plain stored value; ChannelType below is derived from it.
        /// </summary>
        public override long ChannelTypeId { get; set; }

        /// <summary>
        /// 标准客户照片信息
        /// </summary>
        public List<CustomerPhotoDto> PhotoList { get; set; }

        public DateTime CreateTime { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// Name and Code forward to StandardCustomerName and StandardCustomerCode, so a write
        /// through either name changes the same value.
        /// </summary>
        public override string Name { get => StandardCustomerName; set => StandardCustomerName = value; }
        public override string Code { get => StandardCustomerCode; set => StandardCustomerCode = value; }

        /// <summary>
        /// Always equals Id, because the detail record itself is the standard customer.
        /// </summary>
        public override long StandardCustomerId => Id;
        public AddressInfo AddressInfo { get; set; }

        /// <summary>
        /// JsonIgnore keeps these two aliases out of serialized output. CustomerId and ChannelType
        /// have no such attribute and are written.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string CustomerName => StandardCustomerName; [Newtonsoft.Json.JsonIgnore]
        public string CustomerCode => StandardCustomerCode;
        /// <summary>
        /// 业务客户Id
        /// </summary>
        public long CustomerId => Id;
        /// <summary>
        /// Unchecked cast: an id with no matching CpChannelType member still yields a value, just
        /// not a named one.
        /// </summary>
        public CpChannelType ChannelType => (CpChannelType)ChannelTypeId;

        /// <summary>
        /// 高德POIId
        /// </summary>
        public string AmapPoiId { get; set; }

        /// <summary>
        /// 是否佳市
        /// </summary>
        public bool? IsShopTop { get; set; }

    }

    /// <summary>
    /// 标准客户绑定的客户
    /// </summary>
    public class CustomerInStandardCustomerDto
    {
        public long CustomerId { get; set; }
        public string CustomerCode { get; set; }
        public string CustomerName { get; set; }
        public string CustomerType { get; set; }
        public long CustTypeId { get; set; }
        public string CustomerDistributor { get; set; }
        public long CustomerDistributorId { get; set; }
        /// <summary>
        /// Validity and the Welnoto flag arrive here as display strings, not bools.
        /// </summary>
        public string IsWelnotoString { get; set; }
        public string CustomerIsValid { get; set; }
        public List<EmpInfo> EmpInfos { get; set; }

        /// <summary>
        /// 业务员及手机，每人一行
        /// </summary>
        public string Employee
        {
            // Returns an empty string when there are no employees. Each line is the name, " - ",
            // then the mobile; a null part becomes empty, so name "A" with no phone gives "A - ".
            get
            {
                if (EmpInfos == null || EmpInfos.Count == 0)
                    return string.Empty;
                var lines = EmpInfos.Select(x => x.EmpName + " - " + x.EmpMobilePhone);
                return string.Join(Environment.NewLine, lines);
            }
        }

        public List<CustomerContactDto> Contacts { get; set; }

        /// <summary>
        /// 联系人及电话，每人一行
        /// </summary>
        public string ContactText
        {
            // Returns "--" rather than an empty string when there are no contacts, unlike
            // Employee. Lines use a single space, so contactor "A" with telephone "123" gives "A
            // 123".
            get
            {
                if (Contacts == null || Contacts.Count == 0)
                    return "--";
                var lines = Contacts.Select(t => t.Contactor + " " + t.Telephone);
                return string.Join(Environment.NewLine, lines);
            }
        }
    }

    /// <summary>
    /// One employee of a bound customer, read by Employee to build its text.
    /// </summary>
    public class EmpInfo
    {
        public long EmpId { get; set; }
        public string EmpName { get; set; }
        public string EmpMobilePhone { get; set; }
    }

}
