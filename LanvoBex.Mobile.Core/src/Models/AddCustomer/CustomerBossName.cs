/*
 * A set of optional text rows in the add-customer form, each bound to one customer field.
 * CustomerDetailBack copies the stored value into Content, and GenerateCustomer writes Content
 * back. All rows except AnnualComsuption read and write through CustomerExt directly, so the
 * detail passed in must already have a CustomerExt. AnnualComsuption goes through the
 * AnnualConsumption and SetAnnualConsumption extensions instead. The rows differ only in label,
 * keyboard, read-only state and field.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public class CustomerBossName : AddCustomerInputItem
    {
        public override string Tip => Resource.BossName;

        public CustomerBossName()
        {
            // MustInput is false, so an empty value is allowed when the form is submitted.
            MustInput = false;
        }


        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            // CustomerExt is dereferenced without a null check; the caller must create it first.
            customerFormParam.CustomerExt.BossName = Content;
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            Content = customerDetail.CustomerExt.BossName;
            RaiseContentChanged();
        }
    }

    public class CustomerResearchName : AddCustomerInputItem
    {
        public override string Tip => Resource.ReserachName;

        public CustomerResearchName()
        {
            MustInput = false;
        }

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            customerFormParam.CustomerExt.DeveloperName = Content;
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            Content = customerDetail.CustomerExt.DeveloperName;
            RaiseContentChanged();
        }
    }

    public class CustomerPurchaseName : AddCustomerInputItem
    {
        public override string Tip => Resource.PurchaseName;

        public CustomerPurchaseName()
        {
            MustInput = false;
        }

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            customerFormParam.CustomerExt.PurchaseName = Content;
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            Content = customerDetail.CustomerExt.PurchaseName;
            RaiseContentChanged();
        }
    }

    public class CustomerPurchasePhone : AddCustomerInputItem
    {
        public override string Tip => Resource.PurchasePhone;

        public CustomerPurchasePhone()
        {
            MustInput = false;
            // Shows the telephone keypad; the typed text is still stored as a plain string.
            Keyboard = Xamarin.Forms.Keyboard.Telephone;
        }

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            // A null Content is saved as an empty string instead of null.
            customerFormParam.CustomerExt.PurchasePhone = Content ?? "";
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            Content = customerDetail.CustomerExt.PurchasePhone;
            RaiseContentChanged();
        }
    }

    public class CustomerLabel : AddCustomerInputItem
    {
        public override string Tip => Resource.Customer_Label;
        /// <summary>
        /// An empty placeholder, because the row is display-only.
        /// </summary>
        public override string PlaceHolder => "";

        public CustomerLabel()
        {
            MustInput = false;
            // The label can only be shown, not edited. This class does not override
            // GenerateCustomer, so the label is loaded but not written back here.
            InputReadOnly = true;
        }

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            Content = customerDetail.CustomerExt.CustomerLableName;
            RaiseContentChanged();
        }
    }

    /// <summary>
    /// Annual turnover entered as a number, with a unit suffix shown next to the field.
    /// </summary>
    public class AnnualComsuption : AddCustomerInputItem
    {
        public override Xamarin.Forms.Keyboard Keyboard => Xamarin.Forms.Keyboard.Numeric;
        public override string Tip => "年营业额";
        public override string UnitText => "万元";

        public AnnualComsuption()
        {
            MustInput = false;
        }

        public override void CustomerDetailBack(CustomerDetailDto customerDetail)
        {
            // A missing value gives a null Content.
            Content = customerDetail.AnnualConsumption()?.ToString();
        }

        public override void GenerateCustomer(CustomerDetailDto customerFormParam)
        {
            // The value is written only when it parses. For example, "12.5" sets 12.5m, while ""
            // or "abc" leaves the field unchanged. Parsing uses the current culture.
            if (decimal.TryParse(Content, out var annualComsuption))
            {
                customerFormParam.SetAnnualConsumption(annualComsuption);
            }
        }

        public override void ChangeIsWMCustomer(bool isWMCustomer)
        {
        }
    }
}
