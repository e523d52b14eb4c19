/*
 * Keeps breed item lists grouped by index and shows one group at a time in an observable
 * collection. Validation checks only that current group.
 */
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection.SaleStandards.SubViewModels
{
    public class BreedsViewModel : ViewModelBase, ISaleStandardChecker
    {
        public void SwitchBreedItem(int index)
        {
            // An out-of-range index leaves the current group untouched. A null group clears the
            // collection to empty.
            if (BreedsItems.Count > index && index >= 0)
            {
                CurBreedsItem.Clear();
                if (BreedsItems[index] != null)
                {
                    CurBreedsItem.AddRange(BreedsItems[index]);
                }
            }
        }

        public List<List<BreedItemViewModel>> BreedsItems { get; } = new List<List<BreedItemViewModel>>();

        public ObservableRangeCollection<BreedItemViewModel> CurBreedsItem { get; } = new ObservableRangeCollection<BreedItemViewModel>();

        public bool CheckValid(out string message)
        {
            message = null;
            // An empty current group passes, since All returns true when there are no items.
            return CurBreedsItem.All(t => t.BreedTopicType.HasValue);
        }
    }
}
