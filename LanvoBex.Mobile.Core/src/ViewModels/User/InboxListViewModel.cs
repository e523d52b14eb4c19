/*
 * Supplies paged inbox messages to a list screen. The paging base class calls the page loader with
 * a page number, passes the returned records through the converter, and shows the resulting
 * models. Tapping an item opens the first web link found in its text.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Data.Models.User;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.User;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;

namespace LanvoBex.Mobile.Core.ViewModels.User
{
    public class InboxListViewModel : BaseListPagingViewModel<InboxItemDto, InboxItemModel>
    {
        private ISystemService _systemService;

        public InboxListViewModel()
        {
            _systemService = GetService<ISystemService>();
        }

        /// <summary>
        /// The getter builds a new command object on every read, so bindings that read it again get
        /// a fresh instance.
        /// </summary>
        public ICommand ItemClickCommand => new AsyncCommand<InboxItemModel>(ToDetailAsync);

        protected override System.Func<System.Collections.Generic.List<InboxItemDto>, Task<System.Collections.Generic.List<InboxItemModel>>> Convertor
        {
            get
            {
                // The conversion is synchronous and only wrapped in a completed task to fit the
                // base class's asynchronous signature.
                return list => Task.FromResult(list.Select(InboxItemModel.Apply).ToList());
            }
        }

        protected override Task<System.Collections.Generic.List<InboxItemDto>> LoadDataAsync(int pageNumber, System.Threading.CancellationToken cancellationToken = default)
        {
            // Every request uses an empty filter and an empty string as the third paging argument,
            // and only the page number and page size change.
            return _systemService.QueryInboxListAsync(new InboxQueryDto(), new QueryPageParams(pageNumber, PageSize, ""), cancellationToken);
        }

        async Task ToDetailAsync(InboxItemModel item)
        {
            var content = item.Content;

            string url = content.Split(' ')
                 .Where(x => x.StartsWith("http"))
                .FirstOrDefault();

            await NavigationHelper.PushPageAsync(() => new WebContentPage(url));
        }
    }
}
