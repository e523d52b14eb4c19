/*
 * Provides two required form entries for the customer name. One is bound directly to
 * KaCondimentDto.Name. The other is generic and bound to any string property picked by a lambda,
 * which it reads and writes through ExpressionHelper.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels.Kv.AddKv;
using LanvoBex.Mobile.Data.Models.KeyAccount;
using LanvoBex.Mobile.Data.Models.KeyAccount.KaCondiment;
using System;
using System.Linq.Expressions;
using LanvoBex.Mobile.Component.Enums;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount
{
	public class KvCustomerNameItem : KaCondimentInputEntryItem
	{
		public KvCustomerNameItem() : base(Resource.Customer_Name)
		{
			MustInput = true;
		}

		public override string PlaceHolder => Resource.PlcaeHolderCustomerName;

        public override void BackFillContentWithCustomerKv(KaCondimentDto customerKv)
		{
			// A null DTO clears the entry, whereas the generic version below leaves Content
			// unchanged.
			Content = customerKv?.Name;
		}

		public override void CreateOrUpdateKvItem(KaCondimentDto customerKv)
		{
			// customerKv must not be null here, because it is dereferenced directly.
			customerKv.Name = Content;
		}
	}

	public class KvCustomerNameItem<TCustomer> : AbstractInputEntryItem<TCustomer>  where TCustomer:class
	{
		private readonly Expression<Func<TCustomer, string>> _expression;

		public KvCustomerNameItem(Expression<Func<TCustomer, string>> expression) : base(Resource.Customer_Name)
		{
			MustInput = true;
			_expression = expression;
		}

		public override string PlaceHolder => Resource.PlcaeHolderCustomerName;


		public override void CreateOrUpdateKvItem(TCustomer customer)
		{
			// Content is written as it is, including null or empty text. MustInput only marks the
			// entry as required.
			ExpressionHelper.SetValue(customer, Content, _expression);
		}

		public override void BackFillContentWithCustomerKv(TCustomer customer)
		{
			if (customer == null)
			{
				return;
			}
			// Null customers are skipped above, so only a real object is read.
			Content = ExpressionHelper.GetValue(customer, _expression);
		}
	}
}
