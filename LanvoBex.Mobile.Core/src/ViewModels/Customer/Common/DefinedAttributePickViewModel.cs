/*
 * Shows the selectable values of one customer-defined attribute and marks the one whose code
 * equals SelectedCode. On the first call it finds the attribute by DistributorId and
 * AttributeCode, then loads that attribute's details from local storage into Items. On later calls
 * it only refreshes the selection flags on the items already loaded.
 */
using System;
using System.Linq;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores.Entity;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Common
{
    public class DefinedAttributePickViewModel : DataPickBaseViewModel<DefinedAttributePickItemModel>
    {
        readonly ILocalDataService _service = DependencyService.Resolve<ILocalDataService>();

        public string SelectedCode { get; set; }
        public string AttributeCode { get; set; }

        public long DistributorId { get; set; }

        public async override void Initialize()
        {
            // A non-empty list means the details were already loaded, so only the selection is
            // recomputed and local storage is not queried again.
            if (Items.Any())
            {
                foreach (var item in Items)
                {
                    item.Selected = item.Code == SelectedCode;
                }
            }
            else
            {
                try
                {
                    var attribute = await _service.GetAsync<CustomerDefinedAttributeEntity>(t => t.DistributorId == DistributorId && t.Code == AttributeCode);
                    // If no attribute matches the distributor and code, Items is left as it was,
                    // which is empty on this path.
                    if (attribute == null)
                        return;

                    var result = await _service.SearchAsync<CustomerDefinedAttributeDetailEntity>(t => t.AttributeId == attribute.Id);
                    // Items is cleared before filling, so an earlier partial load cannot leave
                    // duplicate entries.
                    Items.Clear();
                    foreach (var item in result)
                    {
                        Items.Add(new DefinedAttributePickItemModel
                        {
                            Id = item.Id,
                            Name = item.Name,
                            Code = item.Code,
                            Selected = item.Code == SelectedCode
                        });
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }

    }

    public class DefinedAttributePickItemModel : DataPickItemModel
    {

    }
}
