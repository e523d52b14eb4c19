/*
 * Runs one customer tab: it loads a page of customers through ModelX, turns them into map markers,
 * and opens a detail popup when a marker is tapped. It also starts customer creation when the
 * parent view model raises its add-button event. That event is only subscribed while this tab is
 * on top. The last loaded page is kept in MapMakrers so that marker taps can be resolved back to
 * customer records.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Core.Views.Customer.Cp;
using LanvoBex.Mobile.Core.Views.Zalnotix;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using static LanvoBex.Mobile.Component.Enums.MoudleDefine.Customer.Goods;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Cp
{
    public class CpCustomerListViewModel : TabCustomerViewModel
    {
        private CustomerViewModel ParentViewModel { get; }
        /// <summary>
        /// Holds only the page returned by the latest FetchMarkersAsync call; MarkerClickAsync
        /// looks customers up here, so a tap on a marker from an older load finds nothing.
        /// </summary>
        public List<ListItemDto> MapMakrers { get; } = new List<ListItemDto>();

        public CpCustomerListViewModel(CustomerViewModel parent, string tabTitle, ImageSource normalIcon, ImageSource selectedIcon) : base(parent,tabTitle, normalIcon,  selectedIcon)
        {
            ParentViewModel = parent;

            // Created after ParentViewModel is assigned, because the factory passes
            // ParentViewModel on to the new model.
            ModelX = CreateModelX();
        }

        protected virtual CpCustomerListViewModelX CreateModelX() => new CpCustomerListViewModelX(this, ParentViewModel);

        private void Parent_AddButtonClicked(object sender, CustomerArgs e)
        {
            // The parent raises this event for every tab, so clicks meant for another business
            // line are ignored here.
            if (e.BusinesLine != BusinessLine) return;
            Proxy.Guard(CreateCpCustomerPage);
        }

        private async void GotoCreateZalnotixCustomerPage()
        {
            await NavigationHelper.PushPageAsync(() => new ZalnotixWebPage(Extensions.WebControlType.Customer, null));
        }

        private async void CreateCpCustomerPage()
        {
            // Company ids of 1 or less get an alert and never reach the startup popup.
            if (PreferenceService.CompanyId <= 1)
            {
                await DialogService.AlertAsync(Resource.Common_Message_OnlyDistributorAllowed);

                return;
            }

            // Bridges the popup's two events into one awaitable result: Completed supplies its
            // args, and Cancelled supplies null.
            TaskCompletionSource<StartupCallbackArgs> taskCompletionSource = new TaskCompletionSource<StartupCallbackArgs>();

            var pagex = new StartupPage();
            pagex.Completed += (sender, args) =>
            {
                taskCompletionSource.SetResult(args);
            };
            pagex.Cancelled += (sender, args) =>
            {
                taskCompletionSource.SetResult(null);
            };

            await NavigationHelper.PushPopupAsync(pagex);

            var result = await taskCompletionSource.Task;

            // On success the popup is removed with no animation before the Edit page opens; on
            // cancel it is simply popped.
            if (result != null)
            {
                await NavigationHelper.PopPopupAsync(false);

                await NavigationHelper.PushPageAsync(() => new Edit(result));
            }
            else
            {
                await NavigationHelper.PopPopupAsync();
            }
        }

        public CpCustomerListViewModelX ModelX { get; }

        public override BusinessLineEnum BusinessLine => BusinessLineEnum.CustomerBusiness;
        public override bool ShowCreateButton
        {
            get => FunctionalAuthHelper.Instance.FindAuth(List.Function.CreateEnabled);
        }

        public override async Task<List<MarkerInfo>> FetchMarkersAsync(int size, Latlng coord, CancellationToken cancellationToken = new CancellationToken())
        {
            // Always requests page 1 with the given size; a null coord sends null latitude and
            // longitude.
            var pagex = await ModelX.LoadDataAsync(coord?.Latitude, coord?.Longtitude, 1, size, cancellationToken);

            MapMakrers.Clear();
            MapMakrers.AddRange(pagex);

            // Each marker title is the customer Id as text, which MarkerClickAsync parses back.
            // Missing coordinates become 0. The billed icon is used only when DoBillDate is set
            // and not DateTime.MinValue.
            return pagex.Select(item => new MarkerInfo
            {
                Latitude = item.Latitude ?? 0,
                Longitude = item.Longitude ?? 0,
                Title = $"{item.Id}",
                AssetIconFileName = item.DoBillDate != null && item.DoBillDate != DateTime.MinValue ? "ICON_MARKER_HASBILL.png" : "ICON_MARKER_NOBILL.png",
            }).ToList();
        }

        public override async Task MarkerClickAsync(string markerTitle)
        {
            // Titles that are not numeric, such as those of markers not built above, are ignored.
            if (!long.TryParse(markerTitle, out long customerId))
            {
                return;
            }

            var item = MapMakrers.FirstOrDefault(t => t.Id == customerId);

            if (item != null)
            {
                CustomerItemViewModel itemViewModel = new CustomerItemViewModel
                {
                    Id = item.Id,
                    Name = item.Name,
                    Address = item.Address,
                    Channel = item.CustChannelTypeName,
                    Code = item.Code,
                    Contact = item.Contactor,
                    Phone = item.TelePhone,
                    Type = item.CustTypeName,
                    Avatar = item.PhotoPath,
                    Latitude = item.Latitude ?? 0,
                    Longitude = item.Longitude ?? 0,
                    DoBillDate = item.DoBillDate,
                    VisitDate = item.VisitDate,
                };

                // Shows the selected variant of the same billed or unbilled icon; the callback
                // handed to the detail page sets it back to the unselected icon.
                ClickedMarkerIcon = item.DoBillDate != null && item.DoBillDate != DateTime.MinValue ? "ICON_MARKER_HASBILL_SELECTED.png" : "ICON_MARKER_NOBILL_SELECTED.png";

                await NavigationHelper.PushPopupAsync(new CustomerClientMapDetailPage(itemViewModel, ModelX.GrandViewModel?.CurrentLocationInfo, () =>
                {
                    ClickedMarkerIcon = item.DoBillDate != null && item.DoBillDate != DateTime.MinValue ? "ICON_MARKER_HASBILL.png" : "ICON_MARKER_NOBILL.png";
                }));
            }
        }

        public override void OnPageChange(bool isSelfTop)
        {
            // Pairs the subscription with top-of-stack state, so the add button only starts
            // creation from the tab the user is viewing.
            if (isSelfTop)
            {
                ParentViewModel.AddButtonClicked += Parent_AddButtonClicked;
            }
            else
            {
                ParentViewModel.AddButtonClicked -= Parent_AddButtonClicked;
            }

            // Passes the same top-of-stack state on to ModelX.
            ModelX.ChangeBinding(isSelfTop);
        }
    }
}
