/*
 * Drives a paged list of started coupons filtered by issue type (Share or Normal), shows per-type
 * totals, and issues coupons either to one customer or through an issue page. Refresh, Search and
 * a FilterType change each bump a version counter, cancel any pending wait on the shared
 * CancellationObject, reset paging and clear Items, then run LoadAsync. LoadAsync takes the
 * semaphore, fetches the next page of 10 and drops the response if the version moved in the
 * meantime. Each built item gets IssueCouponAsync and GetTips as delegates, so issuing from an
 * item updates that item's totals in place.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Promotion
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using LanvoBex.Mobile.Core.Helpers;
    using LanvoBex.Mobile.Core.Views.Promotion;
    using LanvoBex.Mobile.Data.Enums;
    using LanvoBex.Mobile.Data.Promotion;
    using LanvoBex.Mobile.Service.Interfaces;
    using Xamarin.CommunityToolkit.ObjectModel;
    using Xamarin.Essentials;
    using Xamarin.Forms;

    public class CouponListViewModel : ViewModelBase
    {
        /// <summary>
        /// Held for the whole of one LoadAsync call, so only one page request runs at a time.
        /// Without it a scroll and a search could read the same PageNumber and fetch a page twice.
        /// </summary>
        private readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1);
        private readonly IPromotionService _service = DependencyService.Resolve<IPromotionService>();

        /// <summary>
        /// Starts on Share, which is tab 0 in CurrentTabIndex. LoadAsync parses this string as a
        /// CouponIssueType.
        /// </summary>
        private string _filterType = CouponIssueType.Share.ToString();
        private bool _isRefreshing;
        /// <summary>
        /// Bumped by RefreshCommand and SearchCommand. LoadAsync compares its captured copy after
        /// the request to discard stale pages.
        /// </summary>
        private int _loadVersion;

        private int _normalCount;
        private int _shareCount;

        public ObservableRangeCollection<CouponItemDataModel> Items { get; } = new ObservableRangeCollection<CouponItemDataModel>();


        public long CustomerId { get; set; }

        public string CustomerName { get; set; }

        /// <summary>
        /// The callback given to SetProperty raises CurrentTabIndex and reruns the search, so a tab
        /// switch clears Items and loads page 1 of the new type.
        /// </summary>
        public string FilterType
        {
            get => _filterType;
            set => SetProperty(ref _filterType, value,
                () =>
                {
                    RaisePropertyChanged(nameof(CurrentTabIndex));

                    SearchCommand.Execute(null);
                },
                nameof(FilterType));
        }

        /// <summary>
        /// Share maps to 0, Normal maps to 1, and any other value falls back to 0.
        /// </summary>
        public int CurrentTabIndex
        {
            get
            {
                switch (FilterType)
                {
                    case "Share":
                        return 0;
                    case "Normal":
                        return 1;
                    default:
                        return 0;
                }
            }
        }

        public int NormalCount
        {
            get => _normalCount;
            set => SetProperty(ref _normalCount, value);
        }

        public int ShareCount
        {
            get => _shareCount;
            set => SetProperty(ref _shareCount, value);
        }


        /// <summary>
        /// Its Token is what LoadAsync waits on for the semaphore, so a Cancel from Refresh or
        /// Search can abandon a load still queued behind another.
        /// </summary>
        private CancellationObject Cancellation { get; } = new CancellationObject(TimeSpan.FromMilliseconds(3000));

        /// <summary>
        /// Last page successfully loaded. 0 means none has loaded yet, so the next load asks for
        /// page 1.
        /// </summary>
        private int PageNumber { get; set; }

        /// <summary>
        /// Cleared when a page comes back short. Only Refresh and Search set it back to true.
        /// </summary>
        private bool HasMore { get; set; } = true;


        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }


        public ICommand ChangeFilterTypeCommand => new Command<string>(args => { FilterType = args; });

        public ICommand GotoRecipientPageCommand => new AsyncCommand<CouponItemDataModel>(async args =>
        {
            await NavigationHelper.PushPageAsync(() =>
                new CouponRecipientPage(args.Id, args.Type.ToString()));
        });

        public ICommand GotoInvalidCouponPageCommand => new AsyncCommand(async () =>
        {
            await NavigationHelper.PushPageAsync(() => new CouponInvalidPage(CustomerId));
        });


        /// <summary>
        /// The per-customer cap depends on the coupon type: the amount limit for Share, the count
        /// limit for Normal, and null for any other type. The cap goes to the popup or to the issue
        /// page.
        /// </summary>
        private async Task IssueCouponAsync(CouponItemDataModel model)
        {
            var maximum = model.Type switch
            {
                "Share" => (decimal?)model.LimitAmountPerCustomer,
                "Normal" => (decimal?)model.LimitCountPerCustomer,
                _ => null,
            };

            // When a customer is set, the coupon is issued directly after a quantity is entered in
            // a popup. Otherwise control passes to CouponIssuePage with the coupon id, type and
            // cap.
            if (CustomerId > 0)
            {
                var result = await NavigationHelper.ShowPopAsync<object>(
                    new CouponIssuePopup(CustomerName, model.Type, maximum));
                // A null popup result means nothing was entered, so nothing is issued.
                if (result == null)
                    return;

                try
                {
                    var request = new CouponIssueRequestDto
                    {
                        CustomerIds = new List<long> { CustomerId },
                        CouponId = model.Id
                    };

                    // The popup result goes into Count for Normal coupons and into Amount for
                    // Share coupons. Other types send neither.
                    switch (model.Type)
                    {
                        case "Normal":
                            request.Count += Convert.ToInt32(result);
                            break;
                        case "Share":
                            request.Amount += Convert.ToDecimal(result);
                            break;
                    }

                    DialogService.ShowLoading("请稍候...");
                    var resultDto = await _service.IssueCouponAsync(request);
                    // An empty response counts as a failure. Throwing sends it to the catch below,
                    // which shows the exception's prompt message as a toast.
                    if (!resultDto.Any())
                        throw new CaltaRo1Exception("发券失败");

                    // The item's local totals rise by the same quantity only after the service
                    // call succeeds, without reloading the page. For example, IssuedCount 3 plus a
                    // result of 2 becomes 5.
                    switch (model.Type)
                    {
                        case "Normal":
                            model.IssuedCount += Convert.ToInt32(result);
                            break;
                        case "Share":
                            model.IssuedAmount += Convert.ToDecimal(result);
                            break;
                    }

                    DialogService.HideLoading();
                    await Task.Delay(200);
                    DialogService.Toast("发券成功");
                }
                catch (Exception exception)
                {
                    DialogService.HideLoading();
                    await Task.Delay(200);
                    DialogService.Toast(exception.GetPromptMessage());
                }
            }
            else
            {
                await NavigationHelper.PushPageAsync(() => new CouponIssuePage(model.Id, model.Type, maximum));
            }
        }

        /// <summary>
        /// Fire-and-forget: starts the first page load through SearchCommand, then fetches the
        /// Normal and Share totals for the customer in one call. The counts are set on the main
        /// thread, with 0 passed as the fallback for a missing type. Any failure is swallowed and
        /// leaves the counts unchanged.
        /// </summary>
        internal async void InitializeAsync()
        {
            SearchCommand.Execute(null);
            try
            {
                var result = await _service.GetCouponCountAsync(
                    new[] { CouponIssueType.Normal, CouponIssueType.Share }, CustomerId);
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    NormalCount = result.TryGetValue(CouponIssueType.Normal, 0);
                    ShareCount = result.TryGetValue(CouponIssueType.Share, 0);
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same reset as SearchCommand, but it first turns IsRefreshing off so the pull indicator
        /// does not wait for the load.
        /// </summary>
        public ICommand RefreshCommand => new Command(() =>
        {
            IsRefreshing = false;
            _loadVersion++;
            Cancellation.Cancel();
            PageNumber = 0;
            HasMore = true;
            Items.Clear();
            LoadCommand.Execute(null);
        });

        public ICommand SearchCommand => new Command(() =>
        {
            // The version is bumped before Items is cleared, so an in-flight load sees the change
            // and drops its page. The pending semaphore wait is cancelled, then paging is reset
            // before page 1 loads.
            _loadVersion++;
            Cancellation.Cancel();
            PageNumber = 0;
            HasMore = true;
            Items.Clear();
            LoadCommand.Execute(null);
        });


        public ICommand LoadCommand => new AsyncCommand(LoadAsync);

        /// <summary>
        /// Only the last visible item loads more. For example, with 20 items only ItemIndex 19
        /// triggers LoadAsync. Other argument types are ignored.
        /// </summary>
        public ICommand MoreCommand => new AsyncCommand<object>(async args =>
        {
            if (!(args is ItemVisibilityEventArgs eventArgs))
                return;
            if (eventArgs.ItemIndex < Items.Count - 1)
                return;

            await LoadAsync();
        });

        /// <summary>
        /// PageNumber and HasMore change only after a page is added. A failed request leaves them
        /// as they were, so the next call retries the same page.
        /// </summary>
        private async Task LoadAsync()
        {
            if (!HasMore)
                return;

            var version = _loadVersion;
            var acquired = false;
            try
            {
                // Reset runs before the wait, because Refresh and Search call Cancel on this same
                // object just before they start this load.
                Cancellation.Reset();
                await _semaphoreSlim.WaitAsync(Cancellation.Token);
                acquired = true;

                var page = PageNumber + 1;
                var queryCondition = new CouponQueryDto
                {
                    Status = CouponStatus.Started,
                    ReceiveType = Enum.Parse<CouponIssueType>(FilterType),
                    CustomerId = CustomerId,
                    IsNeedStatistics = true
                };

                var result = await _service.SearchCouponAsync(queryCondition, page, 10);
                // A Refresh or Search ran during the request, so this page belongs to an older
                // list and is dropped. For example, captured version 3 against a current 4 returns
                // without touching Items.
                if (version != _loadVersion)
                    return;

                var models = new List<CouponItemDataModel>();
                foreach (var dto in result)
                {
                    // The Validity text depends on EffectiveType: a delay and then a span of days
                    // for Delayed, a span after receipt for Limited, and a begin-end date range
                    // for Fixed. Any other type gets an empty string.
                    var model = new CouponItemDataModel
                    {
                        Id = dto.Id,
                        CustomerId = CustomerId,
                        Description = dto.Description,
                        Name = dto.Name,
                        Type = dto.IssueType.ToString(),
                        RequiredAmount = dto.ThresholdAmount,
                        TotalCount = dto.SenderTotalCount,
                        LimitCountPerCustomer = dto.MaxReceiveQuantity,
                        LimitAmountPerCustomer = dto.SingleMaxReceiveAmount,
                        TicketValue = dto.Amount,
                        Validity = dto.EffectiveType switch
                        {
                            CouponEffectiveType.Delayed =>
                                $"领券{dto.EffectiveDelayDays}天生效，有效期{dto.EffectiveDays}天",
                            CouponEffectiveType.Limited => $"领券后{dto.EffectiveDays}天内可用",
                            CouponEffectiveType.Fixed => $"{dto.EffectiveBeginTime:yyyy.MM.dd}-{dto.EffectiveEndTime:yyyy.MM.dd}",
                            _ => string.Empty
                        },
                        IssueDelegating = IssueCouponAsync,
                        TipsGetter = GetTips,
                        Enabled = GetEnabled(dto)
                    };

                    // With a customer set, the totals come from that customer's statistics;
                    // otherwise they come from the sender's totals. Missing statistics give zeros.
                    if (model.CustomerId > 0)
                    {
                        model.IssuedCount = dto.CustomerStatistics?.ReveiveCount ?? 0;
                        model.IssuedAmount = dto.CustomerStatistics?.ReceiveSumAmount ?? decimal.Zero;
                        model.UsedCount = dto.CustomerStatistics?.UsedCount ?? 0;
                        model.UsedAmount = dto.CustomerStatistics?.UsedSumAmount ?? decimal.Zero;
                    }
                    else
                    {
                        model.IssuedCount = dto.SenderStatistics?.ReceivedCount ?? 0;
                        model.IssuedAmount = dto.SenderStatistics?.ReceiveSumAmount ?? decimal.Zero;
                        model.UsedCount = dto.SenderStatistics?.UsedCount ?? 0;
                        model.UsedAmount = dto.SenderStatistics?.UsedSumAmount ?? decimal.Zero;
                    }

                    models.Add(model);
                }

                Items.AddRange(models);
                PageNumber = page;
                // A full page of 10 keeps HasMore set. A short page, such as 7 items, ends paging.
                HasMore = models.Count >= 10;
            }
            catch (TaskCanceledException)
            {
                // A cancelled wait never acquired the semaphore, so finally does not release it.
                return;
            }
            catch (Exception exception)
            {
                // Other failures are tracked and swallowed, leaving Items and paging unchanged.
                exception.Track();
            }
            finally
            {
                if (acquired)
                    _semaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Decides by the current FilterType, not by the dto's own type. A null SenderStatistics
        /// makes the lifted comparison with null false, so the item is disabled. For example, a
        /// Normal coupon with SenderTotalCount 100 and ReceivedCount 100 is also disabled.
        /// </summary>
        private bool GetEnabled(CouponItemDto dto)
        {
            return FilterType switch
            {
                "Normal" => dto.SenderTotalCount > dto.SenderStatistics?.ReceivedCount,
                "Share" => dto.Amount > dto.SenderStatistics?.ReceiveSumAmount,
                _ => false
            };
        }

        /// <summary>
        /// Builds HTML tip text with each number in a red span, adding the prefix only when a
        /// customer is set. Share reports the issued count, used count and issued amount. Normal
        /// reports the counts and leads with TotalCount.
        /// </summary>
        private static string GetTips(CouponItemDataModel model)
        {
            return model.Type switch
            {
                "Share" => string.Format(
                    "{0}已发<span style=\"color:#D9001B;\">{1}</span>张，被使用<span style=\"color:#D9001B;\">{2}</span>张，发放面额<span style=\"color:#D9001B;\">{3}</span>元",
                    model.CustomerId > 0 ? "当前门店" : "", model.IssuedCount, model.UsedCount, model.IssuedAmount),
                "Normal" => string.Format(
                    "共<span style=\"color:#D9001B;\">{0}</span>张，{1}已发<span style=\"color:#D9001B;\">{2}</span>张，被使用<span style=\"color:#D9001B;\">{3}</span>张",
                    model.TotalCount, model.CustomerId > 0 ? "当前门店" : "", model.IssuedCount, model.UsedCount),
                _ => "",
            };
        }
    }
}
