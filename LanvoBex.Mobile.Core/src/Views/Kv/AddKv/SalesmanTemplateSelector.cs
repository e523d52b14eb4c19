/*
 * Holds the two data templates for salesman list items and passes each one, as it is set, to the
 * base class's RegistTemplate under its SalesmanListItemType value.
 */
using LanvoBex.Mobile.Core.Views.AddCustomer;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Kv.AddKv
{
    public class SalesmanTemplateSelector : BaseTemplateSelector<SalesmanListItemType>
    {
        public DataTemplate SalesmanItemTemplate
        {
            get
            {
                return _salesmanItemTemplate;
            }
            set
            {
                _salesmanItemTemplate = value;
                // Runs on every assignment, so the base class receives each new value, null
                // included, under the Salesman key.
                RegistTemplate(SalesmanListItemType.Salesman, value);
            }
        }

        public DataTemplate AddSalesmanItemTemplate
        {
            get
            {
                return _addSalesmanItemTemplate;
            }
            set
            {
                _addSalesmanItemTemplate = value;
                // Same pattern, under the AddSalesman key.
                RegistTemplate(SalesmanListItemType.AddSalesman, value);
            }
        }

        private DataTemplate _salesmanItemTemplate;
        private DataTemplate _addSalesmanItemTemplate;
    }
}
