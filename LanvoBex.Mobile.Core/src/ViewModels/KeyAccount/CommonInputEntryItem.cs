/*
 * Binds one form entry to a single property of a customer object, chosen by a lambda expression,
 * and converts between the entry's text and the property's type. CreateOrUpdateKvItem converts
 * Content and writes it through ExpressionHelper. BackFillContentWithCustomerKv reads the property
 * back and shows its string form.
 */
using System;
using System.Linq.Expressions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Kv.AddKv;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount
{
    public class CommonInputEntryItem<TCustomer,TValue> : AbstractInputEntryItem<TCustomer> where TCustomer : class
    { 
        private readonly Expression<Func<TCustomer, TValue>> _expression;

        public CommonInputEntryItem(string label,Expression<Func<TCustomer, TValue>> expression, bool required = false) : base(label)
        {
            _expression = expression;
            MustInput = required;
        }

        public override void CreateOrUpdateKvItem(TCustomer customer)
        {
            // Text that doesn't parse as TValue throws a FormatException, for example "abc" or ""
            // for an int property. A null Content with a value-type TValue cannot be converted and
            // throws as well.
            var value = Convert.ChangeType(Content, typeof(TValue));
            ExpressionHelper.SetValue(customer, (TValue)value, _expression);
        }

        public override void BackFillContentWithCustomerKv(TCustomer customer)
        {
            if (customer == null)
            {
                return;
            }
            // A null customer returns early and leaves Content unchanged.
            TValue value = ExpressionHelper.GetValue<TCustomer, TValue>(customer, _expression);
            //回显时考虑值为空的情况
            Content = value != null ? value.ToString() : null;
        }
    }
}
