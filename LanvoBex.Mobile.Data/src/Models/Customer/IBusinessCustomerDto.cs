using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// Every member is read-only.
    /// </summary>
    public interface IBusinessCustomerDto
    {
        /// <summary>
        /// 地址信息
        /// </summary>
        AddressInfo AddressInfo { get; }
        /// <summary>
        ///  客户名称
        /// </summary>
        string CustomerName { get; }

        /// <summary>
        ///  客户编码
        /// </summary>
        string CustomerCode { get; }

        /// <summary>
        ///  客户编码
        /// </summary>
        long CustomerId { get; }       

        /// <summary>
        /// 渠道类型
        /// </summary>
        long ChannelTypeId { get; }
    }

    /// <summary>
    /// This adds the CP channel type to the business customer members.
    /// </summary>
    public interface ICpCustomerDto:IBusinessCustomerDto
    {
        /// <summary>
        /// CP渠道类型
        /// </summary>
        CpChannelType ChannelType { get; }
    }
}
