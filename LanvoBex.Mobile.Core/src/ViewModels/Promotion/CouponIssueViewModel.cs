/*
 * Drives a page that lists shop customers for one coupon, lets the user tick several of them, and
 * issues the coupon to the ticked ones. Customers are fetched ten per page through LoadAsync.
 * Refresh and search bump _loadVersion and clear Items, so a load already in flight sees that it
 * is stale and restarts from page one. Ticked ids live in _selectedCustomerIds, fed by each item's
 * selection callback, so selections survive searches and reloads. A one-shot location fix fills in
 * each shop's distance, both for items already shown and for items loaded later. SubmitCommand
 * checks the count or the amount according to CouponType before calling the service.
 */
using System.Reactive.Concurrency;
using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Promotion;
using Acr.UserDialogs;
using Xamarin.Forms;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.ViewModels.Promotion
{
	public class CouponIssueViewModel : ViewModelBase
	{
		/// <summary>
		/// Asks for a single fix with address. The client is disposed in Dispose.
		/// </summary>
		private readonly LocationClient _locationClient = new()
		{
			Option = new LocationOption() { IsNeedAddress = true, IsLocationOnce = true }
		};
		/// <summary>
		/// Ids of ticked customers, kept across pages, searches and refreshes. The submit request
		/// sends this list as is.
		/// </summary>
		private readonly List<long> _selectedCustomerIds = new();

		public ObservableRangeCollection<SelectableItemModel<CouponCustomerItemModel>> Items { get; } = new();

		public CouponIssueViewModel()
		{
			// Each fix from the client is passed to HandleLocationChanged on the current thread.
			_locationClient.ToObservable()
				.ObserveOn(Scheduler.CurrentThread)
				.Subscribe(HandleLocationChanged);
		}

		private readonly IPromotionService _service = DependencyService.Resolve<IPromotionService>();
		/// <summary>
		/// Allows one page load at a time. LoadAsync also returns at once while it is held.
		/// </summary>
		private readonly SemaphoreSlim _semaphoreSlim = new(1);
		/// <summary>
		/// Bumped by refresh and search. A load compares it before and after its fetch to detect
		/// that the list was reset underneath it.
		/// </summary>
		private int _loadVersion;
		public long CouponId { get; set; }

		private string _couponType;
		public string CouponType
		{
			get => _couponType;
			set => SetProperty(ref _couponType, value);
		}
		/// <summary>
		/// Upper bound for the count (Normal) or the amount (Share). Null means no limit is
		/// checked.
		/// </summary>
		internal decimal? Limitation { get; set; }
		private CancellationObject Cancellation { get; } = new(TimeSpan.FromMilliseconds(3000));

		private AMapLocationInfo LocationInfo { get; set; } = null;

		private decimal? _issueAmount;
		public decimal? IssueAmount
		{
			get => _issueAmount;
			set => SetProperty(ref _issueAmount, value);
		}

		private int? _issueCount = 1;
		public int? IssueCount
		{
			get => _issueCount;
			set => SetProperty(ref _issueCount, value);
		}

		public ICommand SubmitCommand =>
			new AsyncCommand(async () =>
			{
				if (_selectedCustomerIds.Count == 0)
				{
					await DialogService.AlertAsync("请选择发券门店");
					return;
				}

				// Only Normal and Share are checked, and for any other type the request carries
				// neither Count nor Amount. For example, Limitation 5 with IssueCount 6 is refused
				// with an alert.
				if (CouponType == CaltaRo1Constant.CouponType.Normal)
				{
					if (IssueCount == null || IssueCount <= 0)
					{
						await DialogService.AlertAsync("请输入发券张数");
						return;
					}

					if (Limitation.HasValue && IssueCount > Limitation)
					{
						await DialogService.AlertAsync($"发券张数不能超过限额：{Limitation:F0}张");
						return;
					}
				}
				else if (CouponType == CaltaRo1Constant.CouponType.Share)
				{
					if (IssueAmount == null || IssueAmount <= 0)
					{
						await DialogService.AlertAsync("请输入发券金额");
						return;
					}

					if (Limitation.HasValue && IssueAmount > Limitation)
					{
						await DialogService.AlertAsync($"发券金额不能超过限额：¥{Limitation:F2}");
						return;
					}
				}

				try
				{
					DialogService.ShowLoading("请稍候...");

					var request = new CouponIssueRequestDto
					{
						CustomerIds = _selectedCustomerIds,
						CouponId = CouponId
					};

					switch (CouponType)
					{
						case CaltaRo1Constant.CouponType.Normal:
							request.Count = IssueCount.Value;
							break;
						case CaltaRo1Constant.CouponType.Share:
							request.Amount = IssueAmount.Value;
							break;
					}

					var result = await _service.IssueCouponAsync(request);
					// An empty result counts as failure and goes to the catch, which shows the
					// exception's prompt text as a toast.
					if (!result.Any()) throw new CaltaRo1Exception("发券失败");

					DialogService.HideLoading();
					await Task.Delay(200);
					DialogService.Toast("发券成功", ToastPosition.Bottom);
				}
				catch (Exception exception)
				{
					DialogService.HideLoading();
					await Task.Delay(200);
					DialogService.Toast(exception.GetPromptMessage(), ToastPosition.Bottom);
				}
			});

		/// <summary>
		/// Selection callback handed to every SelectableItemModel. It keeps _selectedCustomerIds in
		/// step with the ticks.
		/// </summary>
		private void OnItemSelectionChanged(bool selection, CouponCustomerItemModel model)
		{
			if (selection)
			{
				_selectedCustomerIds.TryAdd(model.Id);
			}
			else
			{
				_selectedCustomerIds.TryRemove(model.Id);
			}
		}

		private void HandleLocationChanged(AMapLocationInfo locationInfo)
		{
			// A fix with a nonzero error code is ignored, leaving any earlier fix and its
			// distances in place.
			if (locationInfo.ErrorCode != 0)
			{
				return;
			}

			this.LocationInfo = locationInfo;
			// Recomputes distances for items loaded before the fix arrived. Items loaded later get
			// theirs in LoadAsync.
			foreach (var item in this.Items)
			{
				if (item.Data.Latitude.HasValue && item.Data.Longitude.HasValue)
				{
					item.Data.Distance = this.CalculateDistance(item.Data.Latitude.Value, item.Data.Longitude.Value);
				}
			}
		}

		/// <summary>
		/// Returns null when there is no good fix, a coordinate is missing, or the helper throws.
		/// </summary>
		private double? CalculateDistance(double? latitude, double? longitude)
		{
			if (this.LocationInfo == null || this.LocationInfo.ErrorCode != 0
			                              || !latitude.HasValue
			                              || !longitude.HasValue)
			{
				return null;
			}

			try
			{
				return LocationHelper.CalculateDistance(latitude.Value, longitude.Value, this.LocationInfo.Latitude, this.LocationInfo.Longitude);
			}
			catch (Exception)
			{
				return null;
			}
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			this._locationClient.Dispose();
		}

		private string _keyword;
		public string Keyword
		{
			get => _keyword;
			set => SetProperty(ref _keyword, value);
		}

		private int PageNumber { get; set; } = 0;

		private bool _isRefreshing;
		public bool IsRefreshing
		{
			get => _isRefreshing;
			set => SetProperty(ref _isRefreshing, value);
		}

		private bool HasMore { get; set; } = true;
		public ICommand RefreshCommand => new Command(() =>
		{
			// Clears the pull indicator at once, while the reload runs through LoadCommand.
			this.IsRefreshing = false;
			// Invalidates a running load before paging is reset, so its results are dropped rather
			// than appended to the new list.
			Cancellation.Cancel();
			_loadVersion++;

			PageNumber = 0;
			HasMore = true;
			Items.Clear();
			LoadCommand.Execute(null);
		});

		public ICommand SearchCommand => new Command(() =>
		{
			Cancellation.Cancel();
			_loadVersion++;

			PageNumber = 0;
			HasMore = true;
			Items.Clear();
			LoadCommand.Execute(null);
		});

		public ICommand MoreCommand => new AsyncCommand<object>(async args =>
		{
			if (args is not ItemVisibilityEventArgs visibility)
			{
				return;
			}

			// Loads the next page only when the last item shows, e.g. index 19 of 20 items.
			if (visibility.ItemIndex < this.Items.Count - 1)
			{
				return;
			}

			await this.LoadAsync();
		});

		public ICommand LoadCommand => new AsyncCommand(this.LoadAsync);

		private async Task LoadAsync()
		{
			// Returns early when all pages are in or another load holds the semaphore. That other
			// load restarts itself if it turns out stale.
			if (!HasMore || _semaphoreSlim.CurrentCount == 0) return;

			var stale = false;
			try
			{
				Cancellation.Reset();

				await _semaphoreSlim.WaitAsync(Cancellation.Token);
				var page = PageNumber + 1;
				// The version is read after the semaphore is held, so a reset during the fetch
				// makes this load stale.
				var version = _loadVersion;

				var resultItems = new List<SelectableItemModel<CouponCustomerItemModel>>();

				var condition = new CustomerQueryCondition()
				{
					CouponId = this.CouponId,
					CodeOrName = Keyword,

					IsShop = true,
				};
				var result = await _service.GetCouponCustomerAsync(condition, page, 10);
				// Stale results are dropped without touching PageNumber. The finally block then
				// calls LoadAsync again, which fetches page 1 for the new keyword.
				stale = version != _loadVersion;
				if (stale) return;
				foreach (var item in result)
				{
					var itemModel = new CouponCustomerItemModel(item);

					// Restores the tick for customers chosen before a search or refresh.
					var isSelected = _selectedCustomerIds.Contains(itemModel.Id);
					var selectItem = new SelectableItemModel<CouponCustomerItemModel>(itemModel, isSelected, this.OnItemSelectionChanged)
					{
						SelectionMode = SelectionMode.Multiple,
					};
					if (LocationInfo != null)
					{
						selectItem.Data.Distance = CalculateDistance(selectItem.Data.Latitude, selectItem.Data.Longitude);
					}

					resultItems.Add(selectItem);
					if (isSelected)
					{
						_selectedCustomerIds.TryAdd(itemModel.Id);
					}
				}

				Items.AddRange(resultItems, NotifyCollectionChangedAction.Add);
				PageNumber = page;
				// A full page of 10 means more may follow. A page of 7 items marks the end.
				HasMore = resultItems.Count >= 10;
			}
			catch (TaskCanceledException)
			{
			}
			catch (OperationCanceledException)
			{
			}
			catch (Exception e)
			{
				// Other errors are tracked and swallowed. Paging state is left as it was, so the
				// same page is requested next time.
				e.Track();
				return;
			}
			finally
			{
				_semaphoreSlim.Release();
				// The reload starts only after the release, since LoadAsync would otherwise return
				// early on the held semaphore.
				if (stale) await LoadAsync();
			}
		}
	}
}
