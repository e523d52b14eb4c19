/*
 * Holds the free-text answer for one "other" cooperation category, identified by _code. It
 * restores that text from a saved customer and, when text is present, appends a matching
 * consumption-product entry on save.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels.Kv.AddKv;
using LanvoBex.Mobile.Data.Models.KeyAccount.KaCondiment;
using LanvoBex.Mobile.Data.Models.Kv;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount
{
    public class CooperationCategoryOther : KaCondimentInputEntryItem
    {
        private readonly string _code;
        private CooperationCategory _categoryItem;
        
        public CooperationCategoryOther(string tip, string code, CooperationCategory categoryItem) : base(tip)
        {
            _code = code;
            _categoryItem = categoryItem;
        }


        public override void BackFillContentWithCustomerKv(KaCondimentDto customer)
        {
            // Takes the first entry with this code and a non-empty value; a null list or no match
            // leaves Content unchanged.
            var cooperationConsumption = customer.KACustomerConsProds?.Find(
                cons => string.Equals(cons.ConsProdCode, _code) && !string.IsNullOrEmpty(cons.Value));
            if (cooperationConsumption != null)
            {
                Content = cooperationConsumption.Value;
            }
        }

        public override string CheckErrorMessage => Resource.PleaseSelectCooperationProductCategory;

        public override bool CheckInput()
        {
            // Passes on its own; whether any input exists is decided by
            // CooperationCategory.CheckInput, which counts other-entries with text.
            return true;
        }

        public override void CreateOrUpdateKvItem(KaCondimentDto customer)
        {
            // Empty text adds nothing, and the list is created only when an entry must be added.
            if (!string.IsNullOrEmpty(Content))
            {
                var otherItem = new Kacustomerconsprod
                {
                    ConsProdCode = _code,
                    Value = Content,
                    ProdType = "Other",
                    IsOther = true,
                    Sort = 8
                };
                if (customer.KACustomerConsProds == null)
                {
                    customer.KACustomerConsProds = new System.Collections.Generic.List<Kacustomerconsprod>();
                }
                customer.KACustomerConsProds.Add(otherItem);
            }
        }
    }
}
