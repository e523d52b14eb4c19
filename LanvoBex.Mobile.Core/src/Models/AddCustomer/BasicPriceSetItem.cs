/*
 * Yes/no row showing whether a loaded customer has a public price set. It is checked when
 * PublicPriceSetId is present and non-zero, and clicking it does nothing here.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.Extensions;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class BasicPriceSetItem : AddCutomerCheckItem
    {
        public override string Tip => "基准价";

        public override string CheckedText => "是";

        public override string UnCheckText => "否";

        public BasicPriceSetItem()
        { }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            // For example, a null id or 0 shows "no", and 5 shows "yes".
            IsChecked = customerDetail.PublicPriceSetId != null && customerDetail.PublicPriceSetId != 0;
        }

        public override void OnCheckClick(bool itemChecked)
        {
        }
    }
}
