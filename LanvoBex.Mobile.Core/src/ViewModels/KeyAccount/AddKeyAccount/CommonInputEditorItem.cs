/*
 * Binds one text field in the add-customer form to one property of a customer object through a
 * property-selector expression. On save, CreateOrUpdateKvItem converts the entered text into the
 * property's type and writes it. When an existing customer is edited,
 * BackFillContentWithCustomerKv reads the property back into the text.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Kv.AddKv;
using System;
using System.Linq.Expressions;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount.AddKeyAccount
{
    public class CommonInputEditorItem<TCustomer, TValue> : AbstractInputEditorItem<TCustomer> where TCustomer : class
    {
        private readonly Expression<Func<TCustomer, TValue>> _expression;

        public CommonInputEditorItem(string label, Expression<Func<TCustomer, TValue>> expression, bool required = false) : base(label)
        {
            _expression = expression;
            MustInput = required;
        }

        public override void CreateOrUpdateKvItem(TCustomer customer)
        {
            // Convert.ChangeType turns the Content string into TValue, so "12" with TValue int
            // becomes 12, while text it cannot parse, such as "abc" for int, throws.
            var value = Convert.ChangeType(Content, typeof(TValue));
            ExpressionHelper.SetValue(customer, (TValue)value, _expression);
        }

        /// <summary>
        /// Build UI when edit
        /// </summary>
        public override void BackFillContentWithCustomerKv(TCustomer customer)
        {
            if (customer == null)
            {
                return;
            }

            var value = ExpressionHelper.GetValue<TCustomer, TValue>(customer, _expression);

            Content = value?.ToString();
        }
    }
}
