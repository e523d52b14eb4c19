/*
 * Keeps the exhibition rows for every tab in All, one inner list per tab index, and the rows of
 * the current tab in Currents.
 */
using System.Collections.Generic;
using Xamarin.CommunityToolkit.ObjectModel;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection.SaleStandards.SubViewModels
{
    public class ExhibitionViewModel
    {
        public List<List<ExhibitionItemViewModel>> All { get; set; } = new List<List<ExhibitionItemViewModel>>();

        public ObservableRangeCollection<ExhibitionItemViewModel> Currents { get; set; } =
            new ObservableRangeCollection<ExhibitionItemViewModel>();
    }
}
