/*
 * Supplies map markers for a customer list tab and opens a detail popup when one is tapped.
 * FetchMarkersAsync loads customers through ModelX, caches them and turns each into a marker
 * titled with the customer Id. MarkerClickAsync parses that title back and looks the customer up
 * in the same cache, so a tap only resolves against the latest fetch.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.ViewModels.Customer.Fb;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public class DalviTorTerminalListViewModel : TabViewModel
    {

        internal CustomerViewModel ParentViewModel { get; }
        ICustomerService _service;
        /// <summary>
        /// Customers behind the markers currently shown, cleared and refilled on every fetch.
        /// </summary>
        private List<CustomerQueryRetDto> MarkerMapSources { get; } = new List<CustomerQueryRetDto>();
        public DalviTorTerminalListViewModel(CustomerViewModel parent, ICustomerListPresenter presenter, string title) : base(presenter, title)
        {
            _service = this.GetService<ICustomerService>();
            ParentViewModel = parent;
            ModelX = new DalviTorTerminalListViewModelX(this, presenter);
        }

        public override CustomerListTab Tab => CustomerListTab.DalviTorTerminal;

        public override string HintPlaceHolder => "搜索客户名称/代码";

        public DalviTorTerminalListViewModelX ModelX { get; }

        public override async Task<List<MarkerInfo>> FetchMarkersAsync(int size, Latlng coord, CancellationToken cancellationToken = default)
        {
            // ContinueWith runs even when loading is faulted or canceled; reading Result then
            // rethrows, so the error reaches the awaiting caller rather than producing an empty
            // list.
            return await ModelX.LoadDataAsync(1, size, coord, cancellationToken).ContinueWith<List<MarkerInfo>>(task =>
            {
                var items = task?.Result;
                MarkerMapSources.Clear();
                // A null result still clears the cache, so no markers are shown and none can be
                // tapped.
                if (items != null)
                {
                    MarkerMapSources.AddRange(items);
                }
                // Example: customer 1024 gets the title "1024"; the icon depends on whether the
                // customer has a bill date.
                return MarkerMapSources.Select(item => new MarkerInfo()
                {
                    Latitude = item.Latitude,
                    Longitude = item.Longitude,
                    Title = item.Id.ToString(),
                    AssetIconFileName = item.HasDoBillDate ? "ICON_MARKER_HASBILL.png" : "ICON_MARKER_NOBILL.png"
                }).ToList();
            });
        }

        public override async Task MarkerClickAsync(string markerTitle)
        {
            // Titles that are not numeric are ignored silently.
            if (!long.TryParse(markerTitle, out long customerId)) return;
            // An Id that is not in the latest fetch does nothing.
            var deal = MarkerMapSources.FirstOrDefault(t => t.Id == customerId);
            if (deal != null)
            {
                CustomerItemViewModel viewItem = new CustomerItemViewModel();
                viewItem.Id = deal.Id;
                viewItem.Name = deal.DisplayName;
                viewItem.Address = deal.CustAddr;
                viewItem.Channel = deal.CustChannelTypeName;
                viewItem.Code = deal.Code;
                viewItem.Contact = deal.Contact;
                viewItem.Phone = deal.ContactTel;
                viewItem.Type = deal.CustTypeName;
                viewItem.Avatar = deal.FullPhotoPath;
                viewItem.Latitude = deal.Latitude;
                viewItem.Longitude = deal.Longitude;
                viewItem.SourceSysTypeId = deal.SourceSysTypeId;
                viewItem.DoBillDate = deal.DoBillDate;
                viewItem.SourceSysTypeName = deal.SourceSysTypeName;
                viewItem.VisitDate = deal.VisitDate;
                // Shows the tapped marker with its selected icon; the callback handed to the page
                // restores the normal icon for the same bill state.
                ClickedMarkerIcon = deal.HasDoBillDate ? "ICON_MARKER_HASBILL_SELECTED.png" : "ICON_MARKER_NOBILL_SELECTED.png";

                // A null ParentViewModel passes a null location to the page.
                CustomerClientMapDetailPage page = new CustomerClientMapDetailPage(viewItem, ParentViewModel?.CurrentLocationInfo, () =>
                {
                    ClickedMarkerIcon = deal.HasDoBillDate ? "ICON_MARKER_HASBILL.png" : "ICON_MARKER_NOBILL.png";
                });
                await NavigationHelper.PushPopupAsync(page);
            }
        }
    }
}
