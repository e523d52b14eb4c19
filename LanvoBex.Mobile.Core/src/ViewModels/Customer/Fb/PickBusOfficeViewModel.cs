/*
 * Paged, searchable picker for business offices. The constructor resolves the customer service and
 * starts the first RefreshAsync. LoadDataAsync is called by the base paging class with a page
 * number; it queries offices with SearchText as the keyword and the base PageSize, and maps each
 * office to a SheetItemObj that keeps the office and uses its Name as text. SearchCommand reloads
 * the list with the current SearchText.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;


using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Core.Models;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Data.Models.Common;
using LanvoBex.Mobile.Data.Request.Customer.Fb;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Fb
{
    /// <summary>
    /// 选择办事处
    /// </summary>
    public class PickBusOfficeViewModel : BaseListPagingViewModel<SheetItemObj>
    {
        private ICustomerService _customerService;
        public PickBusOfficeViewModel()
        {
            _customerService = this.GetService<ICustomerService>();
            RefreshAsync();
        }

        /// <summary>
        /// This property raises no change notification and is read when each page is queried, so it
        /// must be set before SearchCommand runs.
        /// </summary>
        public string SearchText { get; set; }


        protected override Task<List<SheetItemObj>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            var task = _customerService.QueryBusOfficeListAsync(new BusOfficeRequestDto()
            {
                Keyword = SearchText
            },
            new QueryPageParams(pageNumber, PageSize, ""),
            cancellationToken);

            // If the query faulted, reading Result rethrows the failure, so the returned task
            // faults as well. A null result produces a null page.
            return task.ContinueWith(task =>
            {
                var res = task.Result;
                if (res == null) return null;
                return res.Select(item => new SheetItemObj(item, item.Name)).ToList();
            });
        }

        public ICommand SearchCommand
        {
            get
            {
                // A new command is created on each read of the property.
                return new Command(() =>
                {
                    RefreshAsync();
                });
            }
        }
    }
}
