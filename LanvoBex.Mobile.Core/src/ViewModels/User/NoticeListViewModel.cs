/*
 * Loads published notices one page at a time and appends them to Items as NoticeItemViewModel
 * rows. LoadCommand decides whether to cancel the pending request token, and LoadAsync then
 * fetches the next page under a semaphore and advances CurrentPage. Each row's summary comes from
 * the notice's summary, from its HTML content with tags stripped, or from its subject. Tapping a
 * row opens a web page for that notice with the bearer token in the query string; when that page
 * closes, the row's IsNew flag is cleared.
 */
namespace LanvoBex.Mobile.Core.ViewModels.User
{
    using Data.Request.Query;
    using Data.Request.System;
    using Service.Apis;
    using Service.Core;
    using Seedwork;
    using Data.Models.System;
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Text.RegularExpressions;
    using System.Windows.Input;
    using Xamarin.CommunityToolkit.ObjectModel;
    using Extensions;
    using Xamarin.Forms;
    using Helpers;
    using Services;
    using System.Net;
    using Data.Models;
    using System.Collections.Generic;
    using System.Linq;
    using Views;

    public class NoticeListViewModel : ViewModelBase
    {
        private readonly ISystemApi _api = RequestApiManager.Current.GetApiClient<ISystemApi>();
        private CancellationTokenSource _searchCancellation;
        /// <summary>
        /// Static, so all instances of this view model share one slot and only one page load runs
        /// at a time across them.
        /// </summary>
        private static readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1);

        public NoticeListViewModel()
        {
        }

        public ObservableRangeCollection<NoticeItemViewModel> Items { get; } = new ObservableRangeCollection<NoticeItemViewModel>();

        private int CurrentPage { get; set; }

        public ICommand LoadCommand
        {
            get
            {
                return new AsyncCommand<string>(async (args) =>
                {
                    if (IsBusy) return;

                    // A "scroll" argument (any casing) keeps any earlier request alive and only
                    // makes a fresh token source; every other argument, such as "initialize",
                    // first cancels the pending token through Cancel.
                    if (!string.Equals(args, "scroll", StringComparison.OrdinalIgnoreCase))
                    {
                        Cancel();
                    }
                    else
                    {
                        _searchCancellation = new CancellationTokenSource();
                    }

                    await LoadAsync();
                });
            }
        }

        public override async Task InitializeAsync(Action completedAction = null)
        {
            // 首次加载
            LoadCommand.Execute("initialize");

            completedAction?.Invoke();

            await Task.CompletedTask;
        }

        private void Cancel()
        {
            if (_searchCancellation != null && !_searchCancellation.IsCancellationRequested)
            {
                _searchCancellation.Cancel();
            }

            // A new source is made every time, so the next request never starts with a token that
            // is already cancelled.
            _searchCancellation = new CancellationTokenSource();
        }

        private async Task LoadAsync()
        {
            await _semaphoreSlim.WaitAsync();
            await Proxy.GuardAsync(async () =>
                {
                    IsBusy = true;
                    var query = new NoticeQueryDto
                    {
                    };
                    // Page numbers start at 1, so the first load with CurrentPage 0 asks for page
                    // 1, ten notices per page, keyed by "PublishDate".
                    var page = CurrentPage + 1;
                    var queryPage = new QueryPageParams(page, 10, "PublishDate");
                    var response = await _api.GetNoticeListAsync(query, queryPage, _searchCancellation.Token);
                    await response.EnsureSuccessStatusCodeAsync();

                    // CurrentPage only advances when a page returns items: with CurrentPage 2, an
                    // empty page 3 leaves it at 2, so the next scroll asks for page 3 again.
                    if (response.Content?.Items?.Count > 0)
                    {
                        foreach (var dto in response.Content.Items)
                        {
                            var newDto = dto.Trim();
                            // IsNew is true when no entry in the notice's Users has the current
                            // user's id; All over an empty Users list is true, so a notice with no
                            // users counts as new.
                            var vm = new NoticeItemViewModel(HandleItemTapped)
                            {
                                Title = newDto.Subject,
                                Summary = GetSummary(newDto),
                                Date = newDto.PublishDate,
                                Id = newDto.Id,
                                IsNew = newDto.Users.All(t => t.UserId != CurrentUserId),
                                UserName = newDto.CreateUserName,
                            };

                            Items.Add(vm);

                        }

                        CurrentPage = page;
                    }
                }, null, async () =>
                {
                    await Task.CompletedTask;
                    // This closing callback releases the semaphore taken before GuardAsync and
                    // clears IsBusy so later LoadCommand calls are not turned away.
                    _semaphoreSlim.Release();
                    IsBusy = false;
                });
        }

        private static async Task HandleItemTapped(NoticeItemViewModel item)
        {
            // UrlEncode turns the space in "Bearer abc" into "+", giving a query such as
            // "Id=42&token=Bearer+abc"; the numeric Id needs no encoding.
            var args = new Dictionary<string, string>
            {
                ["Id"] = item.Id.ToString(),
                ["token"] = WebUtility.UrlEncode("Bearer " + PreferenceService.Token)
            }.Select(t => $"{t.Key}={t.Value}").Splice("&");

            var uri = $"{ApiConstants.NoticeDetail}?{args}";

            // The final callback clears IsNew, so the row stops showing as new once the detail
            // page is done.
            await NavigationHelper.PushPageAsync(() => new WebContentPage(uri, "通知公告"), true, false, null, false, () =>
              {
                  item.IsNew = false;
              });

        }

        /// <summary>
        /// Falls back in order: a non-blank Summary, then the tag-stripped Content, then a text
        /// built from Subject.
        /// </summary>
        private string GetSummary(NoticeDto dto)
        {
            dto = dto.Trim();

            if (!string.IsNullOrWhiteSpace(dto.Summary))
            {
                return dto.Summary;
            }

            var htmlText = ResolveHtmlText(dto.Content);

            if (!string.IsNullOrWhiteSpace(htmlText))
            {
                return htmlText;
            }

            return $"查看{dto.Subject}详情";

        }

        private static string ResolveHtmlText(string content)
        {
            // Blank or null content gives an empty string, which makes GetSummary fall through to
            // the subject text.
            if (string.IsNullOrWhiteSpace(content))
            {
                return string.Empty;
            }

            // Lazy match removes each tag on its own, so "<p>Hi</p>" becomes "Hi"; entities such
            // as &nbsp; are left as they are.
            content = Regex.Replace(content, "<(.*?)>", string.Empty);
            return content.Trim();
        }
    }
}
