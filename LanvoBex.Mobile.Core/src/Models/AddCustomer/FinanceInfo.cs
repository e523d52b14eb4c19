/*
 * Holds display text for a customer's finance figures, with the five amounts starting as an
 * ellipsis placeholder.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class FinanceInfo:ICustomerTemplate
    {
        public string CreditQuota { get; set; }

        public string AlreadyUseQuota { get; set; }

        public string AllowUseQuota { get;  set; }

        public string MustReceiveable { get; set; }

        public string AllowDeliveryBanlance { get; set; }

        public string SalesWay { get; set; }

        public string Remark { get; set; }

        public FinanceInfo()
        {
            // SalesWay and Remark are not set and stay null.
            MustReceiveable = AllowDeliveryBanlance = AllowUseQuota = AlreadyUseQuota = CreditQuota = Resource.Ellipsis;
        }

        /// <summary>
        /// Both template methods are empty, so these values are neither loaded from nor written to
        /// the DTO.
        /// </summary>
        public void CustomerDetailBack(CustomerDetailDto customerDetail)
        {

        }

        public void GenerateCustomer(CustomerDetailDto customerFormParam)
        {

        }

        /// <summary>
        /// Always passes validation.
        /// </summary>
        public bool CheckInput()
        {
            return true;
        }

        public string ErrorInputMessage { get; }
    }
}
