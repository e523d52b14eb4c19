/*
 * Pages through invalid coupons for CustomerId, ten per request, and turns each result into a
 * CouponItemDataModel with a validity text and issued and used statistics. Refresh and Search
 * cancel any pending wait, reset the paging state and start LoadAsync again. MoreCommand calls it
 * when the last row comes into view. A one-slot semaphore lets only one load run at a time, and
 * PageNumber and HasMore carry the paging state between calls.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Core.ViewModels.Promotion
{
    public class CouponInvalidViewModel : ViewModelBase
    {
        /// <summary>
        /// Capacity one, so loads run one after another. A waiter that is cancelled leaves without
        /// touching Items.
        /// </summary>
        readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1);
        readonly IPromotionService _service = DependencyService.Resolve<IPromotionService>();
        public ObservableRangeCollection<CouponItemDataModel> Items { get; } = new ObservableRangeCollection<CouponItemDataModel>();
        public long CustomerId { get; set; }
        private int PageNumber { get; set; }
        private bool HasMore { get; set; } = true;
        private bool _isRefreshing;
        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }
        /// <summary>
        /// Its token bounds the semaphore wait in LoadAsync. Refresh and Search cancel it before
        /// they start a new load.
        /// </summary>
        private CancellationObject Cancellation { get; } = new CancellationObject(TimeSpan.FromMilliseconds(3000));

        /// <summary>
        /// Each read builds a new Command. IsRefreshing is cleared at once, so the pull indicator
        /// hides before the load finishes.
        /// </summary>
        public ICommand RefreshCommand
        {
            get
            {
                return new Command(() =>
                {
                    IsRefreshing = false;
                    Cancellation.Cancel();
                    // PageNumber 0 makes the next load fetch page 1 and clear Items first.
                    PageNumber = 0;
                    HasMore = true;
                    LoadCommand.Execute(null);
                });
            }
        }

        public ICommand SearchCommand
        {
            get
            {
                return new Command(() =>
                {
                    Cancellation.Cancel();
                    PageNumber = 0;
                    HasMore = true;
                    LoadCommand.Execute(null);
                });
            }
        }

        public ICommand MoreCommand
        {
            get
            {
                return new AsyncCommand<object>(async args =>
                {
                    // Only item-appearing events are handled. Any other argument is ignored.
                    if (!(args is ItemVisibilityEventArgs e))
                    {
                        return;
                    }

                    // Loads only when the last row appears. With 10 items, index 9 starts a load
                    // and index 8 returns.
                    if (e.ItemIndex < Items.Count - 1)
                    {
                        return;
                    }

                    await LoadAsync();
                });
            }
        }

        public ICommand LoadCommand
        {
            get
            {
                return new AsyncCommand(LoadAsync);
            }
        }


        private async Task LoadAsync()
        {
            // After a short page, HasMore is false, so every load returns here until Refresh or
            // Search sets it back to true.
            if (!HasMore)
            {
                return;
            }
            var acquired = false;
            try
            {
                Cancellation.Reset();
                // The finally releases only when the wait succeeded, so the semaphore's count
                // stays at most one.
                await _semaphoreSlim.WaitAsync(Cancellation.Token);
                acquired = true;
                var query = new Data.Promotion.CouponQueryDto
                {
                    Status = CouponStatus.Invalid,
                    CustomerId = CustomerId,
                    IsNeedStatistics = true,
                };
                // The page to fetch is one past the last page loaded. PageNumber moves only after
                // the results are added, so a failed or cancelled request retries the same page.
                var page = PageNumber + 1;
                var result = await _service.SearchCouponAsync(query, page, 10);

                var list = new List<CouponItemDataModel>();
                foreach (var item in result)
                {
                    // Validity text depends on EffectiveType. For DelayAssign with 3 delay days
                    // and 30 effective days it shows both numbers. Period shows both dates as
                    // yyyy.MM.dd. An unknown type gives an empty string.
                    var model = new CouponItemDataModel
                    {
                        Id = item.Id,
                        CustomerId = CustomerId,
                        Description = item.Description,
                        Name = item.Name,
                        Type = item.IssueType.ToString(),
                        RequiredAmount = item.ThresholdAmount,
                        TicketValue = item.Amount,
                        Validity = item.EffectiveType switch
                        {
                            CouponEffectiveType.DelayAssign => $"领券{item.EffectiveDelayDays}天生效，有效期{item.EffectiveDays}天",
                            CouponEffectiveType.AssignThenX => $"领券后{item.EffectiveDays}天内可用",
                            CouponEffectiveType.Period => $"{item.EffectiveBeginTime:yyyy.MM.dd}-{item.EffectiveEndTime:yyyy.MM.dd}",
                            _ => string.Empty,
                        },
                        TipsGetter = GetTips,
                        ShowDescription = true,
                    };
                    // With a customer set, the per-customer statistics are shown. With CustomerId
                    // 0 or less, the sender's statistics are shown. Missing statistics count as
                    // zero.
                    if (model.CustomerId > 0)
                    {
                        model.IssuedCount = item.CustomerStatistics?.ReveiveCount ?? 0;
                        model.IssuedAmount = item.CustomerStatistics?.ReceiveSumAmount ?? decimal.Zero;
                        model.UsedCount = item.CustomerStatistics?.UsedCount ?? 0;
                        model.UsedAmount = item.CustomerStatistics?.UsedSumAmount ?? decimal.Zero;
                    }
                    else
                    {
                        model.IssuedCount = item.SenderStatistics?.ReceivedCount ?? 0;
                        model.IssuedAmount = item.SenderStatistics?.ReceiveSumAmount ?? decimal.Zero;
                        model.UsedCount = item.SenderStatistics?.UsedCount ?? 0;
                        model.UsedAmount = item.SenderStatistics?.UsedSumAmount ?? decimal.Zero;
                    }
                    list.Add(model);
                }

                // Page 1 replaces the list, which is how Refresh and Search drop old rows. Later
                // pages append.
                if (PageNumber < 1)
                {
                    Items.Clear();
                }
                Items.AddRange(list, NotifyCollectionChangedAction.Add);
                PageNumber = page;
                // A full page of 10 means more may follow, while 7 results set HasMore to false. A
                // last page of exactly 10 costs one extra, empty request.
                HasMore = list.Count >= 10;

            }
            catch (TaskCanceledException)
            {
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                // Cancellations are swallowed silently in the catches above. Other failures are
                // tracked, and Items is left as it was.
                ex.Track();
            }
            finally
            {
                if (acquired)
                {
                    _semaphoreSlim.Release();
                }
            }
        }

        /// <summary>
        /// Picks the tip by the Type string, which holds IssueType.ToString(). Share shows amounts,
        /// Normal shows counts, and other types show nothing.
        /// </summary>
        static string GetTips(CouponItemDataModel model)
        {
            return model.Type switch
            {
                "Share"=>$"实发¥{model.IssuedAmount}，被使用¥{model.UsedAmount}",
                "Normal"=>$"实发{model.IssuedCount}张，被使用{model.UsedCount}张" ,
                _ => "",
            };
        }
    }
}
