/*
 * Holds a CP customer's address, name, code, id and channel type for ICpCustomerDto; ChannelTypeId
 * and ChannelType are separate settable properties, so nothing here keeps them in agreement.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Shared.Customer;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// CP客户的基类，用于标准客户中绑定客户（使用公共渠道类型的地方）的列表
    /// </summary>
    public class CpCustomerBaseDto : ICpCustomerDto
    {
        public AddressInfo AddressInfo { get; set; }
        public string CustomerName { get; set; }
        public string CustomerCode { get; set; }
        public long CustomerId { get; set; }
        public long ChannelTypeId { get; set; }
        public CpChannelType ChannelType { get; set; }
    }
}
