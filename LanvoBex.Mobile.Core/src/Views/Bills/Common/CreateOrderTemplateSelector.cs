/*
 * Picks the list row layout for each order-form item by its model type, wrapping that layout in a
 * ViewCell. The templates are built once in the constructor and handed back by OnSelectTemplate
 * whenever the list asks for a row.
 */
using System;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;

namespace LanvoBex.Mobile.Core.Views.Bills.Common
{
    public class CreateOrderTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Each field holds one template that is reused for every item of its model type, so a
        /// given type always gets the same template instance.
        /// </summary>
        private DataTemplate _selectItemTemplate;
        private DataTemplate _checkItemTemplate;
        private DataTemplate _datepickerItemTempalte;
        private DataTemplate _inputItemTemplate;
        private DataTemplate _contactItemTemplate;

        public CreateOrderTemplateSelector()
        {
            _selectItemTemplate = new DataTemplate(() =>
            {
                return new ViewCell { View = new ListSelectItemLayout() };
            });
            _checkItemTemplate = new DataTemplate(() =>
            {
                return new ViewCell { View = new ListCheckItemLayout() };
            });
            _datepickerItemTempalte = new DataTemplate(() =>
            {
                return new ViewCell { View = new ListDatePickerItemLayout() };
            });
            _inputItemTemplate = new DataTemplate(() =>
            {
                return new ViewCell { View = new ListInputItemLayout() };
            });
            _contactItemTemplate = new DataTemplate(() =>
            {
                return new ViewCell { View = new ListContactInputLayout() };
            });
        }
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Checks run in this order and the first match wins, so a model deriving from two of
            // these types gets the earlier template.
            if (item is SelectItemModel)
            {
                return _selectItemTemplate;
            }
            if (item is CheckItemModel)
            {
                return _checkItemTemplate;
            }
            if (item is DatePickerItemModel)
            {
                return _datepickerItemTempalte;
            }
            if (item is InputItemModel)
            {
                return _inputItemTemplate;
            }
            if (item is ContactInputItemModel)
            {
                return _contactItemTemplate;
            }
            // Any other item type, and a null item, throws here instead of falling back to a
            // default layout.
            throw new NotImplementedException();
        }
    }
}
