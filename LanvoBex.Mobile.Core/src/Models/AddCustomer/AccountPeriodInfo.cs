/*
 * Holds credit-control and period-control settings for the add-customer form as plain properties,
 * with both controls switched on at construction. Loading a customer detail fills nothing, and
 * CheckInput always passes.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models;


namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class AccountPeriodInfo : ICustomerTemplate
    {
        public bool CreditControlOpen { get; set; }
        public string Currency { get; set; }
        public string CreditQuota { get; set; }
        public bool PeriodControlOpen { get; set; }
        public string PeriodType { get; set; }
        public string PeriodDays { get; set; }

        public string ErrorInputMessage { get; }

        public AccountPeriodInfo()
        {
            CreditControlOpen = true;
            PeriodControlOpen = true;
        }

        public void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
        }

        public void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            // The credit object is created only when it is missing, so one the caller already
            // attached is kept.
            if (customerFormParam.CustomerCredit == null) customerFormParam.CustomerCredit = new CustomerCreditDto();
        }

        public bool CheckInput()
        {
            return true;
        }
    }
}
