/*
 * Holds one customer address with its region, type, contact and validity, plus a client-side
 * selection flag.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Request.Customer;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// 客户地址Dto
    /// </summary>
    public class CustomerAddressDto
    {
        public long Id { get; set; }

        public long RegionId { get; set; }

        public long CustId { get; set; }

        public CustomerAddressTypeEnum AddressType { get; set; }

        public string Address { get; set; }

        public string Remark { get; set; }

        public string Contactor { get; set; }

        public string Telephone { get; set; }

        public bool IsValid { get; set; }
    
        /// <summary>
        /// Has no JSON attribute, so it is serialized like the other properties; defaults to false.
        /// </summary>
        public bool IsSelected { get; set; }
    }
}
