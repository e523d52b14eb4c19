/*
 * Holds the org and distributor-contract choices that filter an activity list, and opens that list
 * with them. ShowChoosePageCommand opens a popup picker chosen by its string argument. The org
 * picker is cached in a DataPickPageContainer, while the distributor picker is built anew each
 * time and refuses to open until an org is chosen. Choosing a different org clears any distributor
 * selection, because contracts are searched within OrgId. After distributors are picked, their
 * names are fetched by ID to fill DistributorName, and SearchCommand hands OrgId and
 * DistributorIds to a new ActivityListPage.
 */
using FFImageLoading.Forms;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Activities;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using Rg.Plugins.Popup.Pages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks; using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;

namespace LanvoBex.Mobile.Core.ViewModels.Activities
{
    public class ActivityFilterViewModel: ViewModelBase
    {
        private readonly IBaseDataService _service = new BaseDataService();
        /// <summary>
        /// Only the org picker uses this cache, keyed by the command argument "Org".
        /// </summary>
        private readonly DataPickPageContainer _pickPageContainer = new DataPickPageContainer();
        private long _orgId;
        public long OrgId
        {
            get { return _orgId; }
            set {SetProperty(ref _orgId, value); }
        }
        /// <summary>
        /// Null means no contracts are chosen. It is cleared when the org changes and is passed as
        /// it stands to the list page.
        /// </summary>
        private List<long> DistributorIds { get; set; }
        private string _orgName;
        public string OrgName
        {
            get => _orgName;
            set => SetProperty(ref _orgName, value);
        }
        private string _distributorName;
        public string DistributorName
        {
            get => _distributorName;
            set => SetProperty(ref _distributorName, value);
        }

        public ICommand ShowChoosePageCommand =>new AsyncCommand<string>(async args => {
            await Proxy.GuardAsync(async () =>
            {
                // Any argument other than "Distributor" or "Org" yields null, so nothing is shown;
                // the distributor builder also returns null when no org is chosen.
                PopupPage page= args switch
                {
                    "Distributor" => GetDistributorPickPage(),
                    "Org" => GetOrgPickPage(args),
                    _ => null,
                };
                if (page != null)
                    await page.PushPopupAsync();

            },
             async exception =>
             {
                 // Exceptions thrown while building or pushing a picker end up as a toast instead
                 // of leaving the command.
                 DialogService.Toast(exception.GetPromptMessage());
                 await Task.CompletedTask;
             }
            );
        
        });

        public ICommand SearchCommand => new AsyncCommand(async () => {
            // When nothing was chosen, OrgId may be 0 and DistributorIds null; the list page
            // receives them as they are.
            await NavigationHelper.PushPageAsync(new ActivityListPage(orgId:this.OrgId,distributorIds:this.DistributorIds));
        });


        /// <summary>
        /// The org picker lists orgs with page size 50, the initializer passes the current OrgId as
        /// SelectedId, and the result callback applies the choice.
        /// </summary>
        private DataPickPage GetOrgPickPage(string args)
            => _pickPageContainer.GetOrAdd(args, () => new GeneralDataPickPage("选择分公司", SearchOrgAsync, 50), () => true, page => page.SelectedId = OrgId, async result =>
            {
                // Picking the org that is already selected keeps the distributor selection intact.
                if (OrgId == result.Id)
                    return;
                // A new org invalidates the chosen contracts, since contract searches filter by
                // OrgId.
                DistributorIds = null;
                DistributorName = null;
                OrgId = result.Id;
                OrgName = result.Name;
                await Task.CompletedTask;
            });//分公司
        private PopupPage GetDistributorPickPage()
        {
            // Contracts are searched within an org, so without a positive OrgId a toast is shown
            // and no picker opens.
            if (OrgId <= 0)
            {
                DialogService.Toast("请选择分公司");
                return null;
            }
            // Built fresh on each call, with the current DistributorIds preselected.
            var page = new DistributorContractPickPage(SearchDistributorAsync, 50)
            {
                SelectCallback = results => {
                    // The IDs are stored at once, but the name lookup runs on the main thread
                    // without being awaited, so DistributorName updates later.
                    NavigationHelper.PopPopup();
                    DistributorIds = results;
                    MainThread.InvokeOnMainThreadAsync(async () =>
                    {
                        // One or more IDs trigger a lookup; null or empty results set an empty
                        // name. If the lookup fails, names is null and DistributorName becomes
                        // null.
                        if (results?.Count  > 0)
                        {
                            var names = await GetDistributorNameAsync(results);
                            DistributorName = names?.Splice(Environment.NewLine);
                        }
                        else
                        {
                            DistributorName = string.Empty;
                        }
                    });
                },
                SelectedIds = DistributorIds
            };
            return page;
        }
          
        /// <summary>
        /// 搜索渠道合同接口
        /// </summary>
        private async Task<List<GeneralPickDataModel>> SearchDistributorAsync(string keyword, int pageNumber, int pageSize, System.Threading.CancellationToken cancellationToken = default)
        {

            var query = new DistributorContractQueryDto()
            {
                OrgId = OrgId,//总要传这个
                Name = keyword
            };
            // The picker's page number, page size and token are forwarded, and each contract
            // becomes a GeneralPickDataModel with its Id, Name and Code.
            return (await _service.LookupDistributorContractAsync(query, new QueryPageParams(pageNumber, pageSize), cancellationToken))
            .Select(t => new GeneralPickDataModel
            {
                Id = t.Id,
                Name = t.Name,
                Code = t.Code
            }).ToList();

        }
        private async Task<List<GeneralPickDataModel>> SearchOrgAsync(string keyword, int pageNumber, int pageSize, System.Threading.CancellationToken cancellationToken = default)
        {

            // The keyword is matched through CodeName. The pageNumber, pageSize and token are not
            // forwarded: every call asks for QueryPageParams.Max.
            var query = new Data.Request.BaseData.OrgQueryCondition()
            {
                CodeName = keyword,
                Type=3
            };
            var orgs = await _service.LookupOrgAsync(query, Data.Request.Query.QueryPageParams.Max);
            return orgs.Select(t => new GeneralPickDataModel
            {
                Id = t.Id,
                Name = t.Name,
                Code = t.Code
            }).ToList();
        }

        /// <summary>
        /// Fetches names for the given IDs in one request, using ids.Count as the page size so one
        /// page can hold them all; three IDs give QueryPageParams(1, 3). Any exception or a null
        /// response returns null. The only caller passes at least one ID.
        /// </summary>
        private async Task<List<string>> GetDistributorNameAsync(IReadOnlyCollection<long> ids)
        {
            try
            {
                var query = new DistributorContractQueryDto()
                {
                    Ids=ids.ToList()
                };
                var names = (await _service.LookupDistributorContractAsync(query, new QueryPageParams(1, ids.Count)))
                    ?.Select(t => t.Name)
                    .ToList();
                return names;
            }
            catch
            {
                return null;
            }
        }
    }
}
