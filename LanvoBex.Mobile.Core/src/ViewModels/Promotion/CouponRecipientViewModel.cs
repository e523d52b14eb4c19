/*
 * Shows a paged list of customers who received one coupon, searchable by code or name, with each
 * customer's distance when a location fix is available. Refresh and Search bump a generation
 * counter, cancel any pending semaphore wait, reset paging and clear Items. LoadAsync then fetches
 * the next page of 10 and drops it if the generation moved. A successful fix from the location
 * client's observable is stored and fills distances for rows already loaded, and LoadAsync fills
 * distances for rows added later. Dispose releases the location client.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Promotion
{
    using System;
    using System.Collections.Generic;
    using System.Reactive.Concurrency;
    using System.Reactive.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using LanvoBex.Mobile.Core.ALocation;
    using LanvoBex.Mobile.Core.Helpers;
    using LanvoBex.Mobile.Core.Services;
    using LanvoBex.Mobile.Data.Request.Customer;
    using LanvoBex.Mobile.Service.Interfaces;
    using Xamarin.CommunityToolkit.ObjectModel;
    using Xamarin.Forms;

    /// <summary>
    /// One row of the recipient list: the customer, the coupon type the row was built for, the
    /// received and used totals, and a prebuilt HTML description.
    /// </summary>
    public class CouponRecipientItemModel
    {
        public CouponCustomerItemModel Customer { get; set; }

        public string CouponType { get; set; }

        public int ReceivedCount { get; set; }

        public int UsedCount { get; set; }

        public decimal ReceivedAmount { get; set; }

        public decimal UsedAmount { get; set; }

        public string Description { get; set; }
    }

    public class CouponRecipientViewModel : ViewModelBase
    {
        /// <summary>
        /// Set up for a single fix that includes an address. The constructor subscribes to its
        /// results.
        /// </summary>
        private readonly LocationClient _locationClient = new LocationClient
        { Option = new LocationOption { IsNeedAddress = true, IsLocationOnce = true } };

        private readonly IPromotionService _service = DependencyService.Resolve<IPromotionService>();
        private readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1);
        private string _keyword;
        private bool _isRefreshing;
        /// <summary>
        /// Bumped by RefreshCommand and SearchCommand. LoadAsync compares a captured copy after the
        /// request to drop pages from an older query.
        /// </summary>
        private int _generation;

        public CouponRecipientViewModel()
        {
            _locationClient.ToObservable().ObserveOn(Scheduler.CurrentThread).Subscribe(HandleLocationChanged);
        }


        public long CouponId { get; set; }

        public string CouponType { get; set; }

        public ObservableRangeCollection<CouponRecipientItemModel> Items { get; } =
            new ObservableRangeCollection<CouponRecipientItemModel>();

        public string Keyword
        {
            get => _keyword;
            set => SetProperty(ref _keyword, value);
        }

        private CancellationObject Cancellation { get; } = new CancellationObject(TimeSpan.FromMilliseconds(3000));

        private AMapLocationInfo LocationInfo { get; set; }

        private int PageNumber { get; set; }

        private bool HasMore { get; set; } = true;


        /// <summary>
        /// A failed fix is ignored, so any earlier good LocationInfo stays in use. A good fix
        /// recomputes the distance for each loaded row that has both coordinates; other rows keep
        /// their current Distance.
        /// </summary>
        private void HandleLocationChanged(AMapLocationInfo locationInfo)
        {
            if (locationInfo.ErrorCode!=LocationErrorCode.Success)
                return;

            LocationInfo = locationInfo;
            foreach (var model in Items)
            {
                if (model.Customer.Latitude.HasValue && model.Customer.Longitude.HasValue)
                {
                    model.Customer.Distance =
                        CalculateDistance(model.Customer.Latitude.Value, model.Customer.Longitude.Value);
                }
            }
        }

        /// <summary>
        /// Returns null when there is no successful fix, when either coordinate is missing, or when
        /// LocationHelper throws.
        /// </summary>
        private double? CalculateDistance(double? latitude, double? longitude)
        {
            if (LocationInfo == null || LocationInfo.ErrorCode != LocationErrorCode.Success || !latitude.HasValue || !longitude.HasValue)
                return default;

            try
            {
                return LocationHelper.CalculateDistance(latitude.Value, longitude.Value, LocationInfo.Latitude, LocationInfo.Longitude);
            }
            catch (Exception)
            {
                return default;
            }
        }
        
        /// <summary>
        /// Base disposal runs first, then the location client is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            
            _locationClient.Dispose();
        }

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        /// <summary>
        /// Turns IsRefreshing off at once, then does the same reset as SearchCommand.
        /// </summary>
        public ICommand RefreshCommand => new Command(() =>
        {
            IsRefreshing = false;
            _generation++;
            Cancellation.Cancel();
            PageNumber = 0;
            HasMore = true;
            Items.Clear();
            LoadCommand.Execute(null);
        });

        public ICommand SearchCommand => new Command(() =>
        {
            _generation++;
            Cancellation.Cancel();
            PageNumber = 0;
            HasMore = true;
            Items.Clear();
            LoadCommand.Execute(null);
        });

        public ICommand MoreCommand => new AsyncCommand<object>(async args =>
        {
            if (!(args is ItemVisibilityEventArgs eventArgs))
                return;
            if (eventArgs.ItemIndex < Items.Count - 1)
                return;

            await LoadAsync();
        });

        public ICommand LoadCommand => new AsyncCommand(LoadAsync);

        /// <summary>
        /// PageNumber and HasMore change only after a page is added, so a failed request retries
        /// the same page on the next call.
        /// </summary>
        private async Task LoadAsync()
        {
            if (!HasMore)
                return;

            var generation = _generation;
            var acquired = false;
            try
            {
                // Reset runs before the wait, because Refresh and Search call Cancel on this same
                // object just before starting the load.
                Cancellation.Reset();
                await _semaphoreSlim.WaitAsync(Cancellation.Token);
                acquired = true;

                var page = PageNumber + 1;
                var models = new List<CouponRecipientItemModel>();
                var result = await _service.GetCouponRecipientAsync(new CustomerQueryCondition
                {
                    CouponId = CouponId,
                    CodeOrName = Keyword
                }, page, 10);
                // A Refresh or Search ran during the request, so this page belongs to an older
                // keyword and is discarded.
                if (generation != _generation)
                    return;
                foreach (var dto in result)
                {
                    // The Description follows the CouponType given to the page, not the dto.
                    // Normal shows counts and Share shows amounts formatted as 0.##, so 12.50
                    // shows as 12.5 and 3.00 as 3. Other types get an empty string, and missing
                    // statistics show as 0.
                    var model = new CouponRecipientItemModel
                    {
                        Customer = new CouponCustomerItemModel(dto.Customer),
                        CouponType = CouponType,
                        ReceivedCount = dto.CouponStatistics?.ReveiveCount ?? 0,
                        ReceivedAmount = dto.CouponStatistics?.ReceiveSumAmount ?? decimal.Zero,
                        UsedCount = dto.CouponStatistics?.UsedCount ?? 0,
                        UsedAmount = dto.CouponStatistics?.UsedSumAmount ?? decimal.Zero,
                        Description = CouponType switch
                        {
                            "Normal" =>
                                $"已发<span style=\"color:#D9001B;\">{dto.CouponStatistics?.ReveiveCount ?? 0}</span>张，已使用<span style=\"color:#D9001B;\">{dto.CouponStatistics?.UsedCount ?? 0}</span>张",
                            "Share" =>
                                $"已发<span style=\"color:#D9001B;\">{dto.CouponStatistics?.ReceiveSumAmount ?? decimal.Zero:0.##}</span>元，已使用<span style=\"color:#D9001B;\">{dto.CouponStatistics?.UsedSumAmount ?? decimal.Zero:0.##}</span>元",
                            _ => string.Empty
                        }
                    };

                    // A distance is filled only once a fix has been stored. Until then rows get
                    // their distance from HandleLocationChanged.
                    if (LocationInfo != null)
                    {
                        model.Customer.Distance = CalculateDistance(model.Customer.Latitude, model.Customer.Longitude);
                    }
                    
                    models.Add(model);
                }

                Items.AddRange(models);
                PageNumber = page;
                // A page of fewer than 10 rows ends paging until the next Refresh or Search.
                HasMore = models.Count >= 10;
            }
            catch (TaskCanceledException)
            {
                // Both kinds of cancellation return quietly. finally still releases the semaphore if it was acquired.
                return;
            }
            catch (OperationCanceledException)
            {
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
    }
}
