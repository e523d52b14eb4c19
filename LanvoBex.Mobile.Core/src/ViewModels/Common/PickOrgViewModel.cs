/*
 * Lists organisations as a paged, searchable set of sheet items. The constructor starts the first
 * load, SearchCommand reloads with the current SearchText, and each page is fetched from the base
 * data service and mapped to a SheetItemObj whose display text is the organisation's name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class PickOrgViewModel : BaseListPagingViewModel<SheetItemObj>
    {
        #region Properties

        private IBaseDataService _baseDataService;
        /// <summary>
        /// Sent as the code-or-name filter on every page request; changing it has no effect until
        /// SearchCommand or another refresh runs.
        /// </summary>
        public string SearchText { get; set; }

        #endregion

        #region Commands

        /// <summary>
        /// Reloads from the first page through the base class; the returned task is not awaited.
        /// </summary>
        public ICommand SearchCommand => new Command(() =>
        {
            RefreshAsync();
        });

        #endregion

        public PickOrgViewModel()
        {
            _baseDataService = GetService<IBaseDataService>();
            RefreshAsync();
        }

        protected override Task<List<SheetItemObj>> LoadDataAsync(int pageNumber,
            CancellationToken cancellationToken = default)
        {
            // Each request filters by the search text and the single type value 3, and asks for
            // the page number passed in with the base class page size.
            var page = _baseDataService.LookupOrgAsync(new OrgQueryCondition()
            {
                CodeName = SearchText,
                Types = new List<int> { 3 }
            }, new QueryPageParams()
            {
                PageNum = pageNumber,
                PageSize = this.PageSize
            });

            // Reading task.Result in the continuation rethrows a failed lookup as an
            // AggregateException; a null result gives a null page.
            return page.ContinueWith(task =>
            {
                var result = task.Result;
                if (result != null)
                {
                    return result
                        ?.Select(item => new SheetItemObj(item, item.Name)).ToList();
                }

                return null;
            });
        }
    }
}
