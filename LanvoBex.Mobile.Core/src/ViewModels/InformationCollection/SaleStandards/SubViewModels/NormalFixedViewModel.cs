/*
 * Holds the per product line items of the regular category display and exposes one of them as the
 * current item for binding.
 */
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection.SaleStandards.SubViewModels
{
    /// <summary>
    /// 常规品类展示情况
    /// </summary>
    public class NormalFixedViewModel : ViewModelBase
    {
        public List<NormalFixedItemViewModel> Items { get; } = new List<NormalFixedItemViewModel>();

        private NormalFixedItemViewModel _currItem;
        public NormalFixedItemViewModel CurrItem
        {
            get => _currItem;
            set => this.SetProperty(ref _currItem, value);
        }

        public void SwitchItem(int index)
        {
            // An out-of-range index is ignored and keeps the previous current item.
            if (index < 0 || index >= Items.Count)
            {
                return;
            }

            CurrItem = Items[index];
        }

        public static bool IsIncludeNormalFixedItem(long productLineId)
        {
            // Matches the five IDs in NormalFixedItemViewModel.IsNeed; changing one list without
            // the other makes the two disagree.
            return new List<long>() { 1002, 100000217, 1004, 100000233, 1003 }.Contains(productLineId);
        }
    }
}
