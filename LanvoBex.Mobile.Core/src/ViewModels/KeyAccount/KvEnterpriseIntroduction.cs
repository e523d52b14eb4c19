/*
 * Provides multi-line editor items for the enterprise introduction, with MaxEms set to 300 and the
 * placeholder taken from Resource.PlaceHolderEnterpriseName. The non-generic item reads and writes
 * KaCondimentDto.EnterpriseIntro directly and is never required. The generic item reaches a string
 * property chosen by a lambda through ExpressionHelper and is required only when the caller passes
 * required = true.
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
    public class KvEnterpriseIntroduction : KaCondimentEditorItem
    {
        public KvEnterpriseIntroduction() : base(Resource.EnterpriseIntroduce)
        {
            MustInput = false;
            MaxEms = 300;
        }

        public override string PlaceHolder => Resource.PlaceHolderEnterpriseName;

        public override void BackFillContentWithCustomerKv(KaCondimentDto customerKv)
        {
            // A null DTO clears the editor.
            Content = customerKv?.EnterpriseIntro;
        }

        public override void CreateOrUpdateKvItem(KaCondimentDto customerKv)
        {
            // customerKv must not be null. Content is stored unchanged, including null.
            customerKv.EnterpriseIntro = Content;
        }
    }

    public class KvEnterpriseIntroduction<TCustomer> : AbstractInputEditorItem<TCustomer> where TCustomer : class
    {
        private readonly Expression<Func<TCustomer, string>> _expression;

        public KvEnterpriseIntroduction(Expression<Func<TCustomer, string>> expression, bool required = false) : base(Resource.EnterpriseIntroduce)
        {
            _expression = expression;
            // required defaults to false, so the introduction is optional unless the caller asks
            // otherwise.
            MustInput = required;
            MaxEms = 300;
        }

        public override string PlaceHolder => Resource.PlaceHolderEnterpriseName;

        public override void CreateOrUpdateKvItem(TCustomer customer)
        {
            // Writes the text as it is, whether null, empty or long.
            ExpressionHelper.SetValue(customer, Content, _expression);
        }


        public override void BackFillContentWithCustomerKv(TCustomer customer)
        {
            if (customer == null)
            {
                return;
            }
            // Reached only for a non-null customer. A null customer keeps the current Content.
            Content = ExpressionHelper.GetValue(customer, _expression);
        }
    }
}
