/*
 * Binds each kind of add-customer list item to a DataTemplate. Every property setter passes its
 * template, keyed by one AddCustomerItemType value, to the base selector's RegistTemplate.
 */
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Models.AddCustomer;
namespace LanvoBex.Mobile.Core.Views.AddCustomer
{
    public class AddCustomerInfoTemplateSelector : BaseTemplateSelector<AddCustomerItemType>
    {
        public DataTemplate InputTemplate
        {
            get { return _inputT; }
            // The setter keeps the template in its field for the getter, then registers it under
            // one item type; assigning again passes the new value to RegistTemplate again.
            set
            {
                _inputT = value;
                RegistTemplate(AddCustomerItemType.Input, value);
            }
        }
        public DataTemplate SelectedTemplate
        {
            get { return _selectedT; }
            // Registers under AddCustomerItemType.Select, not a value named after the property.
            set
            {
                _selectedT = value;
                RegistTemplate(AddCustomerItemType.Select, value);
            }
        }
        public DataTemplate DividerTemplate
        {
            get { return _dividerT; }
            set
            {
                _dividerT = value;
                RegistTemplate(AddCustomerItemType.Divider, value);
            }
        }
        public DataTemplate CheckboxTemplate
        {
            get { return _checkboxT; }
            set
            {
                _checkboxT = value;
                RegistTemplate(AddCustomerItemType.Check, value);
            }
        }
        public DataTemplate RemarkTemplate
        {
            get { return _remarkT; }
            set
            {
                _remarkT = value;
                RegistTemplate(AddCustomerItemType.Remark, value);
            }
        }
        public DataTemplate InputEditorTemplate
        {
            get { return _inputEditorT; }
            set
            {
                _inputEditorT = value;
                RegistTemplate(AddCustomerItemType.InputEditor, value);
            }
        }
        public DataTemplate ConsumptionSujectTemplate
        {
            // This property is write-only, with no getter or backing field, so the template is
            // held only through RegistTemplate.
            set
            {

                RegistTemplate(AddCustomerItemType.ConsumptionSuject, value);
            }
        }
        /// <summary>
        /// The getters above are the only readers of these fields; registration works from the
        /// setter value, not from the fields.
        /// </summary>
        private DataTemplate _inputT;
        private DataTemplate _selectedT;
        private DataTemplate _dividerT;
        private DataTemplate _checkboxT;
        private DataTemplate _remarkT;
        private DataTemplate _inputEditorT;
    }
}
