using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Stores.Dto
{
    /// <summary>
    /// 标准版客户地址
    /// </summary>
    public class StdCustomerAddressDto : CustomerAddressDto
    {
        /// <summary>
        /// 标准客户ID
        /// </summary>
        public long StdCustId { get; set; }
    }
}
