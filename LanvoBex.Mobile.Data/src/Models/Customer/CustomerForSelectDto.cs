/*
 * A flat customer record for selection that pairs ids with display names and codes for branch,
 * business line, channel and type, plus settle customer, price set, addresses, employee links,
 * credit and contacts. The list and credit members have no initializer, so they stay null unless
 * they are set or present in the data.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    public class CustomerForSelectDto
    {
        public long Id { get; set; }

        public long DistributorId { get; set; }

        public long DistributorContractId { get; set; }

        public long CompanyId { get; set; }

        public bool IsValid { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }

        public bool IsWelnoto { get; set; }

        public long BranchId { get; set; }

        public long CustChannelTypeId { get; set; }

        public long CustTypeId { get; set; }

        public long BussLineId { get; set; }

        public string BranchName { get; set; }

        public string BussLineName { get; set; }

        public string BussLineCode { get; set; }

        public string CustChannelTypeName { get; set; }

        public string CustChannelTypeCode { get; set; }

        public string CustTypeName { get; set; }

        public string CustDefinedTypeName { get; set; }

        public string CustTypeCode { get; set; }

        public string SimpleName { get; set; }

        public string SettleCustName { get; set; }

        public long SettleCustId { get; set; }

        public string PriceSetName { get; set; }

        public List<CustomerAddressDto> CustomerAddresses { get; set; }

        public List<CustomerEmployeeRelDto> CustomerEmployeesRels { get; set; }

        public CustomerCreditDto CustomerCredit { get; set; }

        public List<CustomerContactDto> CustContacts { get; set; }

        /// <summary>
        /// Non-nullable decimals, so a missing coordinate reads as 0 instead of null; a 0,0 pair
        /// cannot be told apart from an unset location.
        /// </summary>
        public decimal Longitude { get; set; }

        public decimal Latitude { get; set; }

        public string ShopAddress { get; set; }
    }
}
