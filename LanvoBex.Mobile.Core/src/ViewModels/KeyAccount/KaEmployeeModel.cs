/*
 * Collects employee DTOs by appending a commerce customer's employee relations; a null relation
 * list adds nothing, and earlier entries are kept.
 */
using LanvoBex.Mobile.Data.Models.KeyAccount.Commerce;
using LanvoBex.Mobile.Data.Models.Kv;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount
{
    public class KaEmployeeModel : ObservableRangeCollection<KAEmployeeDto>
    {
        public void AddEmployeeFromCommerceCustomer(CommerceCustomerDto commerceCustomer)
        {
            if (commerceCustomer.KACustomerEmployeeRlsDto != null)
            {
                AddRange(commerceCustomer.KACustomerEmployeeRlsDto);
            }
        }
    }
}
