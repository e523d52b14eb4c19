/*
 * Drives a paged pull-to-refresh list. Subclasses supply LoadDataAsync for one page of models and
 * a Convertor to displayed items. RefreshAsync reloads from page 1 and replaces ItemsSource, and
 * setting LoadMoreStatus to LOADING appends the next page. One shared CancellationTokenSource ties
 * every load to the latest refresh, so a newer refresh or OnDestroy stops older loads from
 * applying their results.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Controls;
using Xamarin.Forms;
using System.Linq;
using Acr.UserDialogs;
using System.Collections.Specialized;

namespace LanvoBex.Mobile.Core.ViewModels
{
	public abstract class BaseListPagingViewModel<TModel, TItem> : ViewModelBase
	{
		private const int DEFAULT_PAGE_SIZE = 20;

		bool _isRefreshing;
		LoadMoreStatus _loadMoreStatus;
		bool _loadMoreEnable;

		/// <summary>
		/// This is recreated by each refresh, and load-more reads its token, so a refresh must run
		/// before the first load-more.
		/// </summary>
		CancellationTokenSource _uniqueRequestTokenSource;
		bool _refreshPending;

		protected abstract Func<List<TModel>, Task<List<TItem>>> Convertor { get; }

		public ObservableRangeCollection<TItem> ItemsSource { get; } = new ObservableRangeCollection<TItem>();

		protected abstract Task<List<TModel>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default);

		protected virtual int PageNumber { get; set; }

		bool _forbiddenLoadMore;
		public bool ForbiddenLoadMore
		{
			get { return _forbiddenLoadMore; }
			// Only SetForbiddenLoadMore sets this, and only to true, so once set, load-more stays
			// disabled through later refreshes.
			private set
			{
				if (value)
				{
					LoadMoreEnable = false;
				}
				_forbiddenLoadMore = value;
			}
		}

		public bool RefreshEnabled { get; set; } = true;

		public bool IsRefreshing
		{
			get { return _isRefreshing; }
			set { SetProperty(ref _isRefreshing, value); }
		}

		public LoadMoreStatus LoadMoreStatus
		{
			get { return _loadMoreStatus; }
			set
			{
				SetProperty(ref _loadMoreStatus, value);
				// Setting LOADING fetches the next page. Setting FAIL re-requests the same page
				// once without advancing, because a failed retry does not set FAIL again.
				if (value == LoadMoreStatus.LOADING)
				{
					LoadMoreAsync(true);
				}
				else if (value == LoadMoreStatus.FAIL)
				{
					LoadMoreAsync(increasePage: false);
				}
			}
		}

		public bool LoadMoreEnable
		{
			get { return _loadMoreEnable; }
			set { SetProperty(ref _loadMoreEnable, value); }
		}

		public virtual int PageSize => DEFAULT_PAGE_SIZE;

		public virtual ICommand RefreshCommand => new Command(() => { RefreshAsync(); });

		public void SetForbiddenLoadMore()
		{
			ForbiddenLoadMore = true;
		}

		/// <summary>
		/// RefreshEnabled guards against overlapping refreshes and is restored after the try block;
		/// a refresh asked for meanwhile runs once the running one ends, so the newest query wins.
		/// </summary>
		public virtual async void RefreshAsync()
		{
			if (!RefreshEnabled)
			{
				_refreshPending = true;
				return;
			}

			RefreshEnabled = false;
			_refreshPending = false;
			PageNumber = 1;

			try
			{
				if (Device.RuntimePlatform == "Android")
				{
					BeginRefreshing();
				}
				LoadMoreEnable = false;

				// Cancelling the previous source makes any load still running for the old query
				// stop at its ThrowIfCancellationRequested check.
				if (_uniqueRequestTokenSource != null && !_uniqueRequestTokenSource.IsCancellationRequested)
				{
					_uniqueRequestTokenSource.Cancel();
				}
				_uniqueRequestTokenSource = new CancellationTokenSource();

				var result = await LoadDataAsync(PageNumber, _uniqueRequestTokenSource.Token);

				var items = await Convertor.Invoke(result);

				if (items == null || !items.Any())
				{
					ItemsSource.Clear();
				}
				else
				{
					ItemsSource.ReplaceRange(await Convertor.Invoke(result));
				}

				await LoadCompleteAsync(items, PageNumber, _uniqueRequestTokenSource.Token);

				// A refresh overtaken by a newer one or by OnDestroy stops here and leaves the
				// load-more status to the newer run.
				_uniqueRequestTokenSource.Token.ThrowIfCancellationRequested();
				LoadMoreStatus = HasMore(result) ? LoadMoreStatus.IDLE : LoadMoreStatus.END;
				LoadMoreEnable = !ForbiddenLoadMore && LoadMoreStatus == LoadMoreStatus.IDLE;
			}
			catch (SocketException)
			{
				// ignored
			}
			catch (HttpRequestException)
			{
				// ignored
			}
			catch (Exception exc)
			{
				// Socket and HTTP request failures caught above end the refresh silently. Other
				// errors reach OnLoadError, and a toast appears unless the exception FindException
				// returns is a cancellation or an authentication failure.
				var innerException = FindException(exc);
				OnLoadError(innerException, PageNumber);
				if (!(innerException is TaskCanceledException) &&
					!(innerException is AuthenticationException))
				{
					DialogService.Toast(GetMessageForHttpException(exc));
				}
			}

			RefreshEnabled = true;
			if (IsRefreshing)
			{
				EndRefreshing();
			}
			if (_refreshPending)
			{
				RefreshAsync();
			}
		}

		protected virtual void OnLoadError(Exception exception, int pageNumber)
		{
		}

		protected virtual async void LoadMoreAsync(bool increasePage)
		{
			await LoadMoreInnerAsync(increasePage);
		}

		protected virtual Task LoadCompleteAsync(List<TItem> result, int pageNumber, CancellationToken cancellationToken = default) =>
			Task.CompletedTask;

		protected async Task LoadMoreInnerAsync(bool increasePage)
		{
#pragma warning disable CA1031 // Do not catch general exception types
			CancellationToken token = default;
			try
			{
				token = _uniqueRequestTokenSource.Token;
				// PageNumber advances before the request and is not rolled back on failure, which
				// is why the FAIL retry passes increasePage false.
				if (increasePage)
					PageNumber += 1;

				var result = await LoadDataAsync(PageNumber, token);

				var items = await Convertor.Invoke(result);

				await LoadCompleteAsync(items, PageNumber, token);
				token.ThrowIfCancellationRequested();
				ItemsSource.AddRange(items, NotifyCollectionChangedAction.Add);
				LoadMoreStatus = HasMore(result) ? LoadMoreStatus.IDLE : LoadMoreStatus.END;
			}
			catch (Exception exc)
			{
				// A cancelled token means a refresh replaced this load, so no failure state is
				// shown. A failed retry also leaves the status unchanged.
				if (!token.IsCancellationRequested && increasePage)
					LoadMoreStatus = LoadMoreStatus.FAIL;

				OnLoadError(exc, PageNumber);
			}
		}

		/// <summary>
		/// With the default size of 20, a page of 20 rows leaves the status IDLE and a page of 13
		/// sets END.
		/// </summary>
		protected virtual bool HasMore(IEnumerable<TModel> result) =>
			result.Count() >= PageSize;

		public void BeginRefreshing()
		{
			Device.BeginInvokeOnMainThread(() => IsRefreshing = true);
		}

		public async void EndRefreshing()
		{
			// Give the UI a moment to catch up
			await Task.Delay(100);

			Device.BeginInvokeOnMainThread(() => IsRefreshing = false);
		}

		public virtual void OnDestroy()
		{
			// Clearing the pending flag keeps a running refresh from starting another one after
			// the page is gone.
			_refreshPending = false;
			_uniqueRequestTokenSource?.Cancel();
			CancelActivities();
		}
	}

	public abstract class BaseListPagingViewModel<Data> : BaseListPagingViewModel<Data, Data>
	{
		protected override Func<List<Data>, Task<List<Data>>> Convertor => Task.FromResult;
	}
}
