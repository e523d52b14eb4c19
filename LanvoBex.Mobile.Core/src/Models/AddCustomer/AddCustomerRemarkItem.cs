/*
 * Base for remark rows: it holds the remark text, a tip label and the Remark item type, and leaves
 * loading and saving to subclasses.
 */
using LanvoBex.Mobile.Core.Localizations;

namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public abstract class AddCustomerRemarkItem : CsWithCustomerControlItem<AddCustomerItemType>
    {
        /// <summary>
        /// Remark is an auto-property, so setting it raises no change notification; subclasses call
        /// this after assigning Remark so the bound view refreshes.
        /// </summary>
        protected void RasieRemarkChanged()
        {
            RaisePropertyChanged(nameof(Remark));
        }

        public string Remark { get; set; }

        public virtual string Tip => Resource.Customer_Remarks;

        public override AddCustomerItemType ItemType => AddCustomerItemType.Remark;
    }
}
