/*
 * Lists the valid custom customer types of one distributor in a picker, loading them once and on
 * later calls only updating the selection. DistributorId must be set before the first Initialize,
 * because it is read only when the query is built.
 */
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Common
{
    public class DefinedTypePickViewModel : DataPickBaseViewModel<DefinedTypePickItemModel>
    {
        private readonly IBaseDataService _service;

        public DefinedTypePickViewModel()
        {
            _service = GetService<IBaseDataService>();
        }

        /// <summary>
        /// 经销商Id
        /// </summary>
        public long DistributorId { get; set; }

        public override async void Initialize()
        {
            // A non-empty list skips the request, so changing DistributorId afterwards does not
            // reload the items.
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
                    var query = new CustomerDefinedTypeQueryDto()
                    {
                        IsValid = true,
                        DistributorIds = new List<long>() { DistributorId },
                    };
                    var items = await _service.LookupCustomerDefinedTypeAsync(query);

                    foreach (var item in items)
                    {
                        // Id, Name and Code are assigned from the lookup in the initializer, which
                        // runs after the DTO constructor.
                        var model = new DefinedTypePickItemModel(item)
                        {
                            Id = item.Id,
                            Name = item.Name,
                            Code = item.Code,
                            Selected = SelectedId == item.Id
                        };
                        Items.Add(model);
                    }
                });
            }
        }
    }
}
