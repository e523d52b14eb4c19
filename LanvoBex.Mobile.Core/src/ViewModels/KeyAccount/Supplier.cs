/*
 * Provides two form entries for the supplier name. Neither sets MustInput nor overrides
 * PlaceHolder, so both keep the base class values. The non-generic item reads and writes
 * KaCondimentDto.SupplierName directly. The generic item reaches a string property picked by a
 * lambda through ExpressionHelper.
 */
using System;
using System.Linq.Expressions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels.Kv.AddKv;
using LanvoBex.Mobile.Data.Models.KeyAccount;
using LanvoBex.Mobile.Data.Models.KeyAccount.KaCondiment;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount
{
    public class Supplier : KaCondimentInputEntryItem
    {
        public Supplier() : base(Resource.Supplier)
        {
        }

        public override void BackFillContentWithCustomerKv(KaCondimentDto customer)
        {
            // A null DTO clears the entry.
            Content = customer?.SupplierName;
        }

        public override void CreateOrUpdateKvItem(KaCondimentDto customer)
        {
            // customer must not be null, because SupplierName is assigned directly.
            customer.SupplierName = Content;
        }
    }

    public class Supplier<TCustomer> : AbstractInputEntryItem<TCustomer> where TCustomer : class
    {
        private readonly Expression<Func<TCustomer, string>> _expression;

        public Supplier(Expression<Func<TCustomer, string>> expression) : base(Resource.Supplier)
        {
            _expression = expression;
        }

        public override void CreateOrUpdateKvItem(TCustomer customer)
        {
            // Content is written unchanged, null included.
            ExpressionHelper.SetValue(customer, Content, _expression);
        }

        public override void BackFillContentWithCustomerKv(TCustomer customer)
        {
            if (customer == null)
            {
                return;
            }

            // Reached only for a non-null customer, so Content is kept when none is given.
            Content = ExpressionHelper.GetValue(customer, _expression);
        }
    }
}
