using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Models.BaseData;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views
{
    /// <summary>
    /// Popup picking an administrative region (province, city, county) from regions with the
    /// RegionPicker; the path alreadySelectIds starts picked, and the callback gets the path picked.
    /// </summary>
    public class RegionPickerPage : BasePopupPage
    {
        public RegionPickerPage(List<RegionDto> regions, List<long> alreadySelectIds, Action<List<RegionDto>> selectCallback)
        {
            var viewModel = new RegionPickerViewModel(regions, alreadySelectIds) { SelectCallback = selectCallback };
            BindingContext = viewModel;
            Content = new RegionPicker
            {
                VerticalOptions = LayoutOptions.End,
                RootItemsSource = viewModel.RootSheet,
                CommitCommand = viewModel.CommitOkCommand,
                CancelCommand = viewModel.CancelCommand
            };
        }
    }
}
