/*
 * Branch record returned for a distributor, built either empty or by copying fields one by one
 * from a BranchLookupDto.
 */
using LanvoBex.Mobile.Data.Models.BaseData;

namespace LanvoBex.Mobile.Data.Models.Customer.Distributor
{
    public class DistributorBranchResultDto
    {
        /// <summary>
        /// Declared explicitly because adding the copying constructor removes the implicit
        /// parameterless one, which object initializers rely on.
        /// </summary>
        public DistributorBranchResultDto()
        {
        }

        /// <summary>
        /// Copies nine fields. dto must not be null, and a field added to both types is copied only
        /// if it is also listed here.
        /// </summary>
        public DistributorBranchResultDto(BranchLookupDto dto)
        {
            this.CompanyId = dto.CompanyId;
            this.DistributorId = dto.DistributorId;
            this.DistributorContractId = dto.DistributorContractId;
            this.Id = dto.Id;
            this.Name = dto.Name;
            this.Code = dto.Code;
            this.IsValid = dto.IsValid;
            this.BusinessTypeId = dto.BusinessTypeId;
            this.MdpId = dto.MdpId;
        }
        public long CompanyId { get; set; }

        public long DistributorContractId { get; set; }

        public long DistributorId { get; set; }

        public long? BusinessTypeId { get; set; }

        public long Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public bool IsValid { get; set; }

        public long MdpId { get; set; }
    }
}
