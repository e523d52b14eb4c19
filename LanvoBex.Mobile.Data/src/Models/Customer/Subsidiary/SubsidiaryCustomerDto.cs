/*
 * Models a subsidiary customer for IBusinessCustomerDto and maps its nullable raw fields onto the
 * interface's non-null views. CustomerId and ChannelTypeId fall back to 0, and CustomerName
 * prefers the extension's PinCode over Name. AddressInfo is built lazily from the CustomerExt
 * coordinates plus the address of the main contact that GetMainCustContact finds, then cached in
 * _addressInfo. Clone builds a new instance field by field and shares its lists with the source
 * rather than copying them.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Shared.Customer;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Data.Models.Customer.Subsidiary
{
    public class SubsidiaryCustomerDto : IBusinessCustomerDto, ICloneable
    {
        /// <summary>
        /// Cache behind AddressInfo. Null means the address is not yet built or was cleared through
        /// the setter, and the getter tries to rebuild it on the next read.
        /// </summary>
        private AddressInfo _addressInfo;

        public long? Id { get; set; }
        /// <summary>
        /// 业态id
        /// </summary>
        public long? PoolId { get; set; }
        public string AMapPoiId { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public long? BussLineId { get; set; }
        public long? CustChannelTypeId { get; set; }
        public long? CustTypeId { get; set; }
        public long PriceSetId { get; set; }
        public long CompBranchId { get; set; }
        public long DistributorId { get; set; }
        public long DistributorContractId { get; set; }
        public long CompanyId { get; set; }
        public bool IsWelnoto { get; set; }
        /// <summary>
        /// Defaults to true, so a new instance counts as valid unless IsValid is set or
        /// deserialized to false.
        /// </summary>
        public bool IsValid { get; set; } = true;
        public string Remark { get; set; }
        public bool? IsMarketingDepartment { get; set; }
        public long? CustSystemId { get; set; }
        public long? CustSmallTypeId { get; set; }
        public long? CustTinyTypeId { get; set; }

        public DateTime CreateTime { get; set; }
        public DateTime ModifyTime { get; set; }

        public Customerext CustomerExt { get; set; }
        public List<Custcontact> CustContact { get; set; }
        public List<CustomerEmployeeRelDto> CustomerEmployeesRel { get; set; }
        public List<CustomerPhotoDto> CustomerPhotos { get; set; }
        public List<SubsidiayCustDistributorInfo> SubsidiaryCustomerCustRels { get; set; }
        public CustomerCreditDto CustomerCredit { get; set; }

        public List<long> Ids { get; set; }

        public long SourceSysTypeId { get; set; }

        public List<CustomerConsuming> CustomerConsumings { get; set; }

        /// <summary>
        /// 客户地址信息
        /// </summary>
        [JsonProperty(PropertyName = "addressInfo")]
        public AddressInfo AddressInfo
        {
            get
            {

                // The address is built only once. After a non-null value is cached, later changes
                // to CustomerExt or CustContact are not reflected until AddressInfo is set to
                // null.
                if (_addressInfo == null)
                {
                    // Without CustomerExt there are no coordinates, so the getter returns null and
                    // tries again on the next read.
                    if (CustomerExt is { } customerExt)
                    {
                        var lat = customerExt.Latitude;
                        var lon = customerExt.Longitude;
                        // Address stays null when there is no main contact, while Latitude and
                        // Longitude still come from CustomerExt.
                        var contact = GetMainCustContact();
                        _addressInfo = new AddressInfo()
                        {
                            Address = contact?.Address,
                            Latitude = lat,
                            Longitude = lon
                        };
                    }

                }

                return _addressInfo;
            }
            set
            {
                _addressInfo = value;
            }
        }

        /// <summary>
        /// 客户类型
        /// </summary>
        [JsonProperty(PropertyName = "customerTypeInfo")]
        public CustomerTypeLookUpDto CustomerTypeInfo { get; set; }

        [JsonIgnore]
        public string CustomerName
        {
            get
            {
                // A null or empty PinCode falls back to Name. For example, PinCode "" and Name "A"
                // give "A"; a null CustomerExt also falls back to Name.
                var pinCode = CustomerExt?.PinCode;
                if (string.IsNullOrEmpty(pinCode))
                    return Name;
                else
                    return pinCode;
            }
        }

        [JsonIgnore]
        public string CustomerCode => Code;

        /// <summary>
        /// A null Id maps to 0, and ChannelTypeId likewise reads 0 when CustChannelTypeId is null.
        /// </summary>
        public long CustomerId => Id.GetValueOrDefault();
        public long ChannelTypeId => CustChannelTypeId.GetValueOrDefault();

        /// <summary>
        /// Reading this.AddressInfo runs the lazy getter, so cloning may build and cache the
        /// source's address first. Lists such as CustContact, Ids and CustomerPhotos are assigned
        /// by reference, so edits to their contents show in both instances.
        /// </summary>
        public object Clone()
        {
            return new SubsidiaryCustomerDto()
            {
                Id = this.Id,
                PoolId = this.PoolId,
                AMapPoiId = this.AMapPoiId,
                Code = this.Code,
                Name = this.Name,
                BussLineId = this.BussLineId,
                CustChannelTypeId = this.CustChannelTypeId,
                CustTypeId = this.CustTypeId,
                PriceSetId = this.PriceSetId,
                CompBranchId = this.CompBranchId,
                DistributorId = this.DistributorId,
                DistributorContractId = this.DistributorContractId,
                CompanyId = this.CompanyId,
                IsWelnoto = this.IsWelnoto,
                Remark = this.Remark,
                IsMarketingDepartment = this.IsMarketingDepartment,
                CustSmallTypeId = this.CustSmallTypeId,
                CustTinyTypeId = this.CustTinyTypeId,
                CreateTime = this.CreateTime,
                ModifyTime = this.ModifyTime,
                CustomerExt = this.CustomerExt,
                CustContact = this.CustContact,
                CustomerEmployeesRel = this.CustomerEmployeesRel,
                CustomerPhotos = this.CustomerPhotos,
                SubsidiaryCustomerCustRels = this.SubsidiaryCustomerCustRels,
                CustomerCredit = this.CustomerCredit,
                Ids = this.Ids,
                IsValid = this.IsValid,
                SourceSysTypeId = this.SourceSysTypeId,
                CustomerConsumings = this.CustomerConsumings,
                AddressInfo = this.AddressInfo,
                CustomerTypeInfo = this.CustomerTypeInfo,
                CustSystemId = this.CustSystemId
            };
        }

        private Custcontact GetMainCustContact()
        {
            // Returns the first contact in list order whose AddrTypeId is MainContact, or null
            // when CustContact is null or has no such entry.
            var contact = CustContact?.Where(contact => contact.AddrTypeId == CustContactType.MainContact).FirstOrDefault();
            return contact;
        }
    }
}
