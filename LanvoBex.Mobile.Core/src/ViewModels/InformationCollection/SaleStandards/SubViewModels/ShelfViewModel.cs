/*
 * Keeps the shelf rows for each tab in Shelfs, one inner list per tab index, which
 * FillSalesCheckEmptyViewModel reads. The current tab's rows are in CurrentShelfs. Both properties
 * are get-only.
 */
using LanvoBex.Mobile.Core.ViewModels.Common;
using System.Collections.Generic;
using LanvoBex.Mobile.Core.Extensions;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection.SaleStandards.SubViewModels
{
    /// <summary>
    /// 货架ViewMode
    /// </summary>
    public class ShelfViewModel
    {  
        public List<List<ShelfItemViewModel>> Shelfs { get; }=new List<List<ShelfItemViewModel>>();


        public ObservableRangeCollection<ShelfItemViewModel> CurrentShelfs { get; } =
            new ObservableRangeCollection<ShelfItemViewModel>();
    }
}
