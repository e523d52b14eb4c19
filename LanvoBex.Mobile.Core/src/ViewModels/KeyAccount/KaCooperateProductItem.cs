/*
 * Wraps a saved consumption-product entry for a multi-option list. Its label comes from
 * ConsProdName, and setting Value writes the new value into OriginalItem before raising the
 * property change.
 */
using LanvoBex.Mobile.Core.Views.Kv.AddKv;
using LanvoBex.Mobile.Data.Models.Kv;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount
{
    public class KaCooperateProductItem : MultiOptionsItem
    {
        private string _value;

        public string Value
        {
            get => _value;
            set
            {
                if (OriginalItem != null)
                {
                    OriginalItem.Value = value;
                }
                SetProperty(ref _value, value);
            }
        }

        public Kacustomerconsprod OriginalItem { get; }

        public KaCooperateProductItem(Kacustomerconsprod cooperationItem)
        {
            OriginalItem = cooperationItem;
            Text = cooperationItem.ConsProdName;
        }
    }
}
