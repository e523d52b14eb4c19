/*
 * Customer sign-in view implementing ICpCustomerDto and IBusinessCustomerDto, with nullable
 * customer, sign-in and sign-out coordinates. AddressInfo and ChannelType are derived: the first
 * is built once from the coordinates and the customer address, and the second turns a null
 * CpChannelType into Morden.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using System;


namespace LanvoBex.Mobile.Data.Models.Visit
{
    public class SignInInfoDto : ICpCustomerDto, IBusinessCustomerDto
    {
        public string CustomerCode { get; set; }
        public long CustomerId { get; set; }
        public long ChannelTypeId { get; set; }
        AddressInfo _addressInfo;
        /// <summary>
        /// Cached after the first read, so later changes to the coordinates or CustomerAddress are
        /// not reflected. Customer coordinates win: CustomerLatitude null with SignInLatitude 31.2
        /// gives 31.2, and both null give 0.
        /// </summary>
        public AddressInfo AddressInfo => _addressInfo ??= new AddressInfo()
        {
            Latitude = CustomerLatitude ?? SignInLatitude.GetValueOrDefault(),
            Longitude = CustomerLongitude ?? SignInLongitude.GetValueOrDefault(),
            Address = CustomerAddress,
        };

        public long Id { get; set; }

        public DateTime SignInTime { get; set; }

        public string CustomerName { get; set; }

        public string CustomerAddress { get; set; }

        public double? CustomerLatitude { get; set; }
        public double? CustomerLongitude { get; set; }

        public double? SignInLatitude { get; set; }
        public double? SignInLongitude { get; set; }
        public string SignInAddress { get; set; }

        public double? SignOutLatitude { get; set; }
        public double? SignOutLongitude { get; set; }
        public string SignOutAddress { get; set; }

        public CpChannelType? CpChannelType { get; set; }
        public BusinessLineEnum BusinessLine { get; set; }
        public CpChannelType ChannelType { get => CpChannelType.GetValueOrDefault(Enums.CpChannelType.Morden); }
    }
}
