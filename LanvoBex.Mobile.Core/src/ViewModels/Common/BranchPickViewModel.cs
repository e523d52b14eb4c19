/*
 * Lists branches for a picker, filtered by company and distributor, and marks the one whose id
 * matches SelectedId. The first Initialize loads items from the base data service. Later calls
 * reuse the loaded list and only refresh the selection flags, so CompanyId and DistributorId must
 * be set before the first call to affect the query.
 */
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class BranchPickViewModel : DataPickBaseViewModel<BranchPickItemModel>
    {
        private readonly IBaseDataService _service;

        public BranchPickViewModel()
        {
            _service = GetService<IBaseDataService>();
        }

        public long CompanyId { get; set; }

        public long DistributorId { get; set; }

        public override async void Initialize()
        {
            // A non-empty list is never reloaded, even if CompanyId or DistributorId changed after
            // it was filled.
            if (Items.Any())
            {
                foreach (var item in Items)
                {
                    item.Selected = item.Id == SelectedId;
                }
            }
            else
            {
                await RequestAsync(async () =>
                {
                    // Empty id lists are sent when a filter is not set. An id of zero or less adds
                    // no entry.
                    var request = new BranchQueryDto() { IsValid = true, CompanyIds = new List<long>(), DistributorIds = new List<long>() };
                    if (CompanyId > 0)
                    {
                        request.CompanyIds.Add(CompanyId);
                    }

                    if (DistributorId > 0)
                    {
                        request.DistributorIds.Add(DistributorId);
                    }

                    // Always called with the fixed arguments 1 and 30, and only the branches
                    // returned by this single call are listed.
                    var brands = await _service.LookupBranchAsync(request, 1, 30);
                    foreach (var branch in brands)
                    {
                        // Copies the company and distributor ids onto each item, beyond what the
                        // lookup constructor takes.
                        var item = new BranchPickItemModel(branch)
                        {
                            CompanyId = branch.CompanyId,
                            DistributorId = branch.DistributorId,
                            Selected = branch.Id == SelectedId
                        };
                        Items.Add(item);
                    }
                });
            }
        }
    }

    public class BranchPickItemModel : DataPickItemModel
    {
        public long CompanyId { get; set; }

        public long DistributorId { get; set; }

        public long MdpId { get; set; }

        public bool IsBefValid { get; set; }

        public BranchPickItemModel() { }
        public BranchPickItemModel(long id, string name, string code, bool isValid) : base(id, name, code, isValid) { }

        public BranchPickItemModel(BaseLookUpDto lookupDto) : base(lookupDto) { }
    }
}
