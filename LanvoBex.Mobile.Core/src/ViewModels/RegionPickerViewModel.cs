/*
 * Backs a cascading region picker popup. Given root regions, it wraps them under a synthetic
 * parent and builds a RegionTextSheet tree. When the list is null or empty, it builds a chain of
 * RegionEmpty placeholders that show an ellipsis instead. Confirming walks the chosen child at
 * each level, passes the selected path to SelectCallback, and closes the popup.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using LanvoBex.Mobile.Data.Models.BaseData;
using System;

namespace LanvoBex.Mobile.Core.ViewModels
{
    public class RegionPickerViewModel : ViewModelBase
    {
        public RegionTextNode RootSheet { get; set; }

        public RegionPickerViewModel(List<RegionDto> rootRegionss, List<long> alreadySelectId = null)
        {
            if (rootRegionss == null || !rootRegionss.Any())
            {
                // Three placeholder levels below an empty root, so four nodes in total.
                RootSheet = GenerateEmpty(3);
                return;
            }

            // The synthetic parent lets the top-level regions form the first column; it is not
            // itself added to the result.
            RegionDto regionDto = new RegionDto()
            {
                Child = rootRegionss
            };

            RootSheet = new RegionTextSheet(regionDto, alreadySelectId);
        }

        public Action<List<RegionDto>> SelectCallback;


        public ICommand CancelCommand => new Command(async () =>
        {
            await NavigationHelper.PopPopupAsync();
        });

        /// <summary>
        /// The parameter must be a RegionTextSheet; any other value makes the command do nothing.
        /// </summary>
        public ICommand CommitOkCommand => new Command(async (rootRegion) =>
        {

            if (rootRegion is RegionTextSheet rootSheet)
            {
                List<RegionDto> selectOption = new List<RegionDto>();

                RegionTextSheet currentSheet = rootSheet;
                // Descends one level per pass using SelectChildrenIndex until it reaches a sheet
                // without children. Example: index 2 at the first level, then index 0 at the next,
                // yields [first-level region, its child] in that order.
                while (currentSheet.ChildList != null && currentSheet.ChildList.Any())
                {
                    currentSheet = currentSheet.ChildList[currentSheet.SelectChildrenIndex];
                    selectOption.Add(currentSheet.Orgional);
                }

                SelectCallback?.Invoke(selectOption);
                await NavigationHelper.PopPopupAsync();
            }
        });

        /// <summary>
        /// Builds a single-branch chain depth levels deep: each node's Children holds one child,
        /// and the last node has no Children set.
        /// </summary>
        private RegionEmpty GenerateEmpty(int depth)
        {
            RegionEmpty root = new RegionEmpty();
            RegionEmpty rc = root;
            for (int i = 0; i < depth; i++)
            {
                RegionEmpty child = new RegionEmpty();
                rc.Children = new List<RegionEmpty> { child };
                rc = child;
            }

            return root;
        }
    }

    /// <summary>
    /// Placeholder node that meets the picker interfaces with a fixed ellipsis text and a selected
    /// index of 0.
    /// </summary>
    public class RegionEmpty : RegionTextNode, RegionCascadeNode, IPicker
    {
        public RegionEmpty()
        {
            SelectChildrenIndex = 0;
        }

        public IEnumerable<RegionTextNode> Children { get; set; }
        public string Text => Localizations.Resource.Ellipsis;
        public int SelectChildrenIndex { get; set; }
    }
}
