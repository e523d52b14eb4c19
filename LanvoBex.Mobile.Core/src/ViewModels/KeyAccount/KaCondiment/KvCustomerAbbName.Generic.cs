/*
 * Binds the customer abbreviation entry to one string property of any customer type, chosen by the
 * constructor's expression. That single stored expression both writes Content into the customer
 * and reads it back, so both directions touch the same property.
 */
using System;
using System.Linq.Expressions;
using LanvoBex.Mobile.Core.ViewModels.Kv.AddKv;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount.KaCondiment
{
    public class KvCustomerAbbName<TCustomer> : AbstractInputEntryItem<TCustomer> where TCustomer : class
    {
        readonly Expression<Func<TCustomer, string>> _expression;

        public KvCustomerAbbName(Expression<Func<TCustomer, string>> expression) : base(Resource.Customer_Abb)
        {
            _expression = expression;
            MustInput = false;
        }

        public override void CreateOrUpdateKvItem(TCustomer customer)
        {
            ExpressionHelper.SetValue(customer, Content, _expression);
        }

        public override void BackFillContentWithCustomerKv(TCustomer customer)
        {
            // A null customer leaves Content as it was.
            if (customer == null)
                return;
            Content = ExpressionHelper.GetValue(customer, _expression);
        }
    }
}
