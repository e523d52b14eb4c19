/*
 * Holds a standard customer record with its related collections and resolved display names, and
 * converts it into a CustomerDetailDto. ToCustDetail first clears the Id on each contact, the
 * extension and each photo of the source object. It then copies selected scalar fields and hands
 * over the same collection references, calling GetAddressInfo to build the address from the main
 * contact and the extension's coordinates. The display-name strings, region and market fields and
 * visit data are not read by either method.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Shared.Customer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Data.Models.Customer.Fb
{
    /// <summary>
    /// Standard customer record with its contacts, photos, credit, consumptions and extension, plus
    /// resolved display names. ToCustDetail turns it into a CustomerDetailDto.
    /// </summary>
    public class FbStdCustDto
    {
        public Customerext CustomerExt { get; set; }

        public List<Shared.Customer.Custcontact> CustContact { get; set; }

        /// <summary>
        /// Not carried over by ToCustDetail, which gives the result a new empty list instead.
        /// </summary>
        public List<CustomerEmployeeRelDto> CustomerEmployeesRel { get; set; }

        public List<CustomerPhotoDto> CustomerPhotos { get; set; }

        public CustomerCreditDto CustomerCredit { get; set; }

        public List<CustomerConsuming> CustomerConsumings { get; set; }

        public long Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Compared against BusinessLineEnum.WholesaleMarket in ToCustDetail, which decides both
        /// the business line and the channel type written to the detail.
        /// </summary>
        public long BussLineId { get; set; }

        public string BussLineCode { get; set; }

        /// <summary>
        /// Nullable here but not in the detail: a null value becomes 0 unless the wholesale-market
        /// rule overrides it.
        /// </summary>
        public long? CustChannelTypeId { get; set; }

        public string CustChannelTypeCode { get; set; }

        public long CustTypeId { get; set; }

        public string CustTypeCode { get; set; }

        public long CustSmallTypeId { get; set; }

        public long CustTinyTypeId { get; set; }

        public long CompBranchId { get; set; }

        public long SourceSysTypeId { get; set; }

        public bool IsWelnoto { get; set; }

        public string Remark { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime ModifyTime { get; set; }

        /// <summary>
        /// Not used by either conversion method.
        /// </summary>
        public List<long> Ids { get; set; }

        public long OrgId { get; set; }

        public string BusOfficeId { get; set; }

        public long? CustBrandId { get; set; }

        public string MainBusiness { get; set; }

        /// <summary>
        /// The only POI field copied into the detail; the name, address and type below are not.
        /// </summary>
        public string AMapPoiId { get; set; }

        public int Status { get; set; }

        public bool IsCustomerTypeCKA { get; set; }

        public bool IsCustomerTypeTcSt { get; set; }

        public bool IsCustomerTypeTcWholesaleSit { get; set; }

        public int RegionLevel { get; set; }

        public string RegionFullPath { get; set; }

        public bool MarketIsValid { get; set; }

        public long? MarketProvinceId { get; set; }

        public long? MarketCityId { get; set; }

        public string BussLineName { get; set; }

        public string CustTypeCategoryDesc { get; set; }

        public string CustChannelTypeName { get; set; }

        public string CustTypeName { get; set; }

        public string CustSmallTypeName { get; set; }

        public string CustTinyTypeName { get; set; }

        public string CustBrandName { get; set; }

        public string WarehousePointNames { get; set; }

        public string TradeTerms { get; set; }

        public string StatusDesc { get; set; }

        public string OrgName { get; set; }

        public string BusOfficeName { get; set; }

        public string AMapPoiName { get; set; }
        public string AMapPoiAddress { get; set; }
        public string AMapPoiType { get; set; }

        public string OpportunityStageDesc { get; set; }

        public DateTime? DoBillDate { get; set; }

        public DateTime? VisitDate { get; set; }

        public bool HasVisit { get; set; }
    }

    /// <summary>
    /// Conversion helpers; ToCustDetail calls GetAddressInfo, which also works on its own.
    /// </summary>
    public static class FbStdCustDtoExtension
    {
        /// <summary>
        /// Builds a detail object from this standard customer. The same list and extension
        /// instances are reused instead of copied.
        /// </summary>
        public static CustomerDetailDto ToCustDetail(this FbStdCustDto self)
        {
            // Ids are zeroed on the source before being handed over, so the caller's object
            // changes too. Null lists and a null extension are skipped.
            self.CustContact?.ForEach(c => c.Id = 0);
            // The zeroing runs before the detail is built, and the detail holds these same
            // instances, so both objects show Id 0 afterwards.
            if (self.CustomerExt != null) self.CustomerExt.Id = 0;
            self?.CustomerPhotos?.ForEach(p => p.Id = 0);
            // The wholesale-market case rewrites two fields. For example, with BussLineId equal to
            // WholesaleMarket and CustChannelTypeId 5, the detail gets the Fb business line and
            // channel type 1016, and the 5 is ignored. For any other business line, BussLineId
            // passes through unchanged and the channel type is the source value, or 0 when it is
            // null.
            return new CustomerDetailDto
            {
                Name = self.Name,
                AddressInfo = self.GetAddressInfo(),
                BussLineId = self.BussLineId == (long)BusinessLineEnum.WholesaleMarket ? (long)BusinessLineEnum.Fb : self.BussLineId,
                CompBranchId = self.CompBranchId,
                CustChannelTypeId = self.BussLineId == (long)BusinessLineEnum.WholesaleMarket ? 1016 : self.CustChannelTypeId.GetValueOrDefault(),
                CustTypeId = self.CustTypeId,
                CustomerExt = self.CustomerExt,
                CustTinyTypeId = self.CustTinyTypeId,
                CustSmallTypeId = self.CustSmallTypeId,
                CustContact = self.CustContact,
                CustomerEmployeesRel = new List<CustomerEmployeeRelDto>(),
                CustomerPhotos = self.CustomerPhotos,
                CustomerCredit = self.CustomerCredit,
                StdCustId = self.Id,
                IsWelnoto = self.IsWelnoto,
                Remark = self.Remark,
                CreateTime = self.CreateTime,
                ModifyTime = self.ModifyTime,
                CustomerConsumings = self.CustomerConsumings,
                AMapPoiId = self.AMapPoiId
            };
        }

        /// <summary>
        /// Returns null when CustContact is null, even if CustomerExt has coordinates. Otherwise
        /// the first MainContact gives the address, and with no match the address stays unset.
        /// Coordinates come from CustomerExt when it is present.
        /// </summary>
        public static AddressInfo GetAddressInfo(this FbStdCustDto self)
        {
            // The null check applies only to the contact list, so a record with coordinates but no
            // contact list yields no address at all.
            if (self.CustContact != null)
            {
                // Created only inside this branch, so an empty but non-null contact list still
                // returns an object, with every member left at its default.
                var addressInfo = new AddressInfo();

                // When several contacts share the MainContact type, the first in list order wins.
                var mainContact = self.CustContact.FirstOrDefault(c => c.AddrTypeId == CustContactType.MainContact);

                if (mainContact != null)
                {
                    addressInfo.Address = mainContact.Address;
                }

                // Coordinates are set independently of the contact lookup, so the result can carry
                // latitude and longitude with no address.
                if (self.CustomerExt != null)
                {
                    addressInfo.Latitude = self.CustomerExt.Latitude;

                    addressInfo.Longitude = self.CustomerExt.Longitude;
                }

                return addressInfo;
            }

            // ToCustDetail passes this null straight into AddressInfo.
            return null;
        }
    }
}
