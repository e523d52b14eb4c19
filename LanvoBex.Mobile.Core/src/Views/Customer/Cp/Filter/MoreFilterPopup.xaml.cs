/*
 * Collects extra filter criteria (organization, belonging system and region), each chosen in its
 * own child popup whose result is written into the view model. Each child popup is created on
 * first Lazy access, which the constructor forces when it subscribes to the popup's events, and
 * the same instance is reused on every tap. The view model's query callback dismisses this popup
 * with the query parameter. A completed global data sync reloads the root item's children.
 */
using System;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Customer.Cp.Filter;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Customer.Common;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.BaseData;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp.Filter
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MoreFilterPopup : FilterPopup
    {
        public MoreFilterPopup()
        {
            InitializeComponent();
            _orgPopupLazy.Value.Dismissed += OrgCallback;
            _belongSystemPopupLazy.Value.Dismissed += BelongSystemCallback;
            _regionPickPopupLazy.Value.Selected += RegionPickCallback;
            // Clearing resets the region id and name together, then closes the picker.
            _regionPickPopupLazy.Value.Cleared += async (_, _) =>
            {
                viewModel.FullRegionId = viewModel.FullRegionName = null;
                await NavigationHelper.PopPopupAsync();
            };

            viewModel.QueryCallback = (param) =>
            {
                Dismiss(param);
            };
            
            GlobalDataSyncHelper.Instance.Completed += async (sender, args) =>
            {
                await viewModel.RootItemViewModel.ReloadChildrenAsync();
            };
        }

        private readonly Lazy<PickOrgPopup> _orgPopupLazy = new (() =>
        {
            return new PickOrgPopup();
        });
        private readonly Lazy<PickBelongSystemPopup> _belongSystemPopupLazy = new (() =>
        {
            return new PickBelongSystemPopup();
        });
        private readonly Lazy<RegionPickPage> _regionPickPopupLazy = new (() =>
        {
            return new RegionPickPage(false, null);
        });

        private async void RegionPickCallback(object sender, DataPickResult e)
        {
            // The region picker's result carries the region path and name in Extends under these
            // keys.
            viewModel.FullRegionId = (string) e.Extends["FullPath"];
            viewModel.FullRegionName = (string) e.Extends["FullName"];
            await NavigationHelper.PopPopupAsync();
        }

        private void BelongSystemCallback(object sender, ResultArg e)
        {
            // A null result, or one that isn't a BaseLookUpDto, clears both fields through the
            // null-conditional reads.
            var item = e.Result as BaseLookUpDto;
            viewModel.BelongSystemId = item?.Id;
            viewModel.BelongSystemName = item?.Name;
        }
        
        private void OrgCallback(object sender, ResultArg e)
        {
            // A null result, or one that isn't an OrgDto, clears the organization selection.
            var item = e.Result as OrgDto;
            viewModel.OrgId = item?.Id;
            viewModel.OrgName = item?.Name;
        }

        private async void BelongSystemTapped(object sender, EventArgs e)
        {
            await NavigationHelper.PushPopupAsync(_belongSystemPopupLazy.Value);
        }

        private async void RegionTapped(object sender, EventArgs e)
        {
            var page = _regionPickPopupLazy.Value;
            // The picker is reused across taps, so it is re-seeded with the current region each
            // time and offers clearing only when a region id is set.
            page.SetCanClear(!string.IsNullOrWhiteSpace(viewModel.FullRegionId));
            page.SetValue(viewModel.FullRegionId, viewModel.FullRegionName);
            
            await NavigationHelper.PushPopupAsync(_regionPickPopupLazy.Value);
        }

        private async void BelongOrgTapped(object sender, EventArgs e)
        {
            await NavigationHelper.PushPopupAsync(_orgPopupLazy.Value);
        }
    }
}
