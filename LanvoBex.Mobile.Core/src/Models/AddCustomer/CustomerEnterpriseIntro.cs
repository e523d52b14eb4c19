/*
 * Multi-line editor row for the company profile. It is optional, capped at 300, and mapped to
 * CustomerExt.CompanyProfile in both directions.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class CustomerEnterpriseIntro : CustomerInputEditorItem
    {
        /// <summary>
        /// Length limit handed to the editor view through the MaxEms contract of the base class.
        /// </summary>
        public override int MaxEms => 300;

        public override string PlaceHolder => Resource.PlaceHolderEnterpriseName;

        public override string Tip => Resource.EnterpriseIntroduce;

        public CustomerEnterpriseIntro()
        {
            MustInput = false;
        }


        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            // CustomerExt is dereferenced directly, so it must be non-null here.
            customerFormParam.CustomerExt.CompanyProfile = Content;
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            Content = customerDetail.CustomerExt.CompanyProfile;
            RaiseContentChanged();
        }
    }
}
