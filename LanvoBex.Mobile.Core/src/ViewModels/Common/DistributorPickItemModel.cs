/*
 * A pick-list item for a distributor. It can be built from plain id, name, code and validity
 * values, from a generic lookup record or from a distributor record. Only the distributor-record
 * constructor fills company, contract and food-business, which otherwise stay 0 or false.
 */
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.BaseData;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class DistributorPickItemModel : DataPickItemModel
    {
        public DistributorPickItemModel(long id, string name, string code, bool isValid) : base(id, name, code, isValid)
        {
        }

        public DistributorPickItemModel(BaseLookUpDto dto) : base(dto)
        {
        }

        public DistributorPickItemModel(DistributorDto dto) : base(dto.Id, dto.Name, dto.Code, dto.IsValid)
        {
            CompanyId = dto.CompanyId;
            DistributorContractId = dto.DistributorContractId;
            IsFoodBusiness = dto.IsFoodBusiness;
        }

        public long CompanyId { get; set; }
        public long DistributorContractId { get; set; }
        public bool IsFoodBusiness { get; set; }
    }
}
