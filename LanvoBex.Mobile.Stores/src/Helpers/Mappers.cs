using LanvoBex.Mobile.Data;

using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Helpers
{
    class Mappers
    {
        /// <summary>
        /// Contactor and Telephone each fill two DTO fields with the same value.
        /// </summary>
        public static CustomerContactCreateOrUpdateDto ToCustomerContactCreateOrUpdateDto(CustomerAddressEntity r)
        {
            // AddressType is cast to long for AddrTypeId, so the enum's numeric value is sent.
            return new CustomerContactCreateOrUpdateDto()
            {
                Address = r.Address,
                AddrTypeId = (long)r.AddressType,
                Contactor = r.Contactor,
                ContactTel = r.Telephone,
                CustContactor = r.Contactor,
                CustId = r.CustId,
                FullRegionId = r.FullRegionId,
                Id = r.Id,
                RegionId = r.RegionId,
                Telephone = r.Telephone
            };
        }

        /// <summary>
        /// A null relation gives a null DTO; a null employee only leaves the employee fields null.
        /// </summary>
        public static CustomerEmployeeRelCreateOrUpdateDto ToCustomerEmployeeRelCreateOrUpdateDto(CustomerEmployeeRelEntity? rel, EmployeeEntity emp)
        {
            if (rel == null) { return null; }


            // EmpCode is filled from the employee's mobile phone, the same value as EmpMobile.
            return new CustomerEmployeeRelCreateOrUpdateDto()
            {
                CustId = rel.CustId,
                EmpId = rel.EmpId,
                Id = rel.Id,
                Remark = rel.Remark,
                EmpTel = emp?.Telephone,
                EmpMobile = emp?.MobilePhone,
                EmpCode = emp?.MobilePhone,
                EmpName = emp?.Name

            };
        }
    }
}
