/*
 * Fills an industry picker with valid industries on first use, and on later calls only refreshes
 * which item is selected. Items are fetched through IBaseDataService inside RequestAsync, and each
 * item's Selected flag follows SelectedId.
 */
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Interfaces;
using Refit;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Common
{
    public class CustomerIndustryPickViewModel : DataPickBaseViewModel<CustomerIndustryPickItemModel>
    {
        private readonly IBaseDataService _service;

        public CustomerIndustryPickViewModel()
        {
            _service = GetService<IBaseDataService>();
        }

        public override async void Initialize()
        {
            // Once Items has entries, no request is made again, so the list is cached for the life
            // of this view model. If the first request returned nothing, the next Initialize asks
            // again.
            if (Items.Any())
            {
                foreach (var item in Items)
                {
                    item.Selected = SelectedId == item.Id;
                }
            }
            else
            {
                await RequestAsync(async () =>
                {
                    var typeList = await _service.LookupCustomerIndustryAsync(new CustomerIndustryQueryDto()
                    {
                        IsValid = true
                    });

                    foreach (var item in typeList)
                    {
                        var model = new CustomerIndustryPickItemModel(item)
                        {
                            Selected = SelectedId == item.Id
                        };
                        Items.Add(model);
                    }
                });
            }
        }
    }
}
