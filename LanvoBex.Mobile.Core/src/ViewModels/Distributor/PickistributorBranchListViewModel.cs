/*
 * Paged picker of valid branches, each mapped to a sheet item that wraps a
 * DistributorBranchResultDto. The constructor resolves the data service and loads with no branch
 * chosen; Init can be called again to flag another branch and reload. Queries filter by
 * SearchText, and for group users also set IsFilterComposite.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using System.Linq;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Data.Models.Customer.Distributor;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Apis;

namespace LanvoBex.Mobile.Core.ViewModels.Distributor
{
    public class PickistributorBranchListViewModel : BaseListPagingViewModel<SheetItemObj>
    {
        public PickistributorBranchListViewModel()
        {
            // The service must be resolved before Init, since Init starts a load that calls it.
            _baseDataService = GetService<IBaseDataService>();
            Init(0);
        }

        public string SearchText { get; set; }
        /// <summary>
        /// Write-only from outside; the callback can only be read within this class.
        /// </summary>
        public Action<DistributorBranchResultDto> SelectDistributorBranchCallback { private get; set; }

        public void Init(long selectBranchId)
        {
            // The id is stored before the refresh so the mapping flags the right branch.
            _selectId = selectBranchId;
            RefreshAsync();
        }

        protected override Task<List<SheetItemObj>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            // The token reaches only the continuation; if the lookup fails, reading task.Result
            // throws an AggregateException into the returned task. Items whose Id equals _selectId
            // are flagged as selected.
            return _baseDataService.LookupBranchAsync(new BranchQueryDto()
            {
                IsValid = true,
                CodeName = SearchText,
                IsFilterComposite = PreferenceService.IsGroupUser
            }, pageNumber, PageSize, true).ContinueWith(task => task.Result.Select(item => new SheetItemObj(new DistributorBranchResultDto(item), item.Name)
            { 
                IsSelected = item.Id == _selectId
            }).ToList(), cancellationToken);
        }

        #region 注入服务

        IBaseDataService _baseDataService;

        #endregion

        #region 本页变量
        /// <summary>
        /// Selected branch id; 0 from the constructor flags nothing unless a branch has id 0.
        /// </summary>
        long _selectId;
        #endregion
    }
}
