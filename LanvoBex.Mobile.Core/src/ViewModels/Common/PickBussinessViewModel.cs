/*
 * Backs a searchable, paged picker of business lines. The base paging class drives LoadDataAsync,
 * and both the constructor and SearchCommand start a refresh. Each page is fetched from
 * IBaseDataService using the current SearchText and turned into SheetItemObj rows labelled by
 * name.
 */
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class PickBussinessViewModel : BaseListPagingViewModel<SheetItemObj>
    {
        private IBaseDataService _baseDataService;
        public PickBussinessViewModel()
        {
            _baseDataService = this.GetService<IBaseDataService>();
            RefreshAsync();
        }


        public string SearchText { get; set; }

        public ICommand SearchCommand => new Command(() =>
        {
            RefreshAsync();
        });

        protected override Task<List<SheetItemObj>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            // Each call asks for the requested page with 30 rows, filtered by
            // SearchText.
            return _baseDataService.LookupBusinessLineAsync(new BusinessLineQueryCondition { NameCode = SearchText }, pageNumber, 30).ContinueWith(task =>
            {
                // Reading Result rethrows the lookup's exception if that task failed, and a null
                // lookup result gives a null page instead of an empty list.
                var result = task.Result;
                if (result == null)
                {
                    return null;
                }

                // Each row keeps the original business-line object alongside its Name as the
                // label.
                var items = result.Select(item => new SheetItemObj(item, item.Name));
                if (items == null)
                {
                    return null;
                }

                return items.ToList();
            });
        }
    }
}
