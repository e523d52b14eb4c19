/*
 * A paged, keyword-searchable multi-select picker. SearchCommand resets paging and cancels any
 * earlier search, then reloads from page 1 and replaces the list. LoadCommand appends the next
 * page. Rows come from Delegate, which must be set before any load. Tapping a row toggles it and
 * updates SelectedIds, which persists across reloads so returning rows keep their mark.
 * SubmitCommand passes that list to SelectCallback.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Helpers;
using System.Collections.Generic;
using LanvoBex.Mobile.Service.Core;
using System.Linq;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class DistributorContractPickViewModel : ViewModelBase
    {
        public DistributorContractPickViewModel() : base()
        {
        }

        /// <summary>
        /// Static, so one load at a time is allowed across every instance of this picker, not just
        /// per instance.
        /// </summary>
        private static readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1);

        string _keyword;
        CancellationTokenSource _searchCancellation;

        internal GeneralPickDataDelegate Delegate { get; set; }

        public string Keyword
        {
            get => _keyword;
            set => SetProperty(ref _keyword, value);
        }

        public ICommand CancelCommand
        {
            get
            {
                var command = new AsyncCommand(async () =>
                {
                    await NavigationHelper.PopPopupAsync();
                });
                return command;
            }
        }

        int PageNumber { get; set; }

        internal int PageSize { get; set; } = 50;

        public System.Action<List<long>> SelectCallback { get; set; }
        public List<long> SelectedIds { get; } = new();

        /// <summary>
        /// Cancels the previous search token source if it is still active, then creates a new one
        /// for the next search.
        /// </summary>
        void Cancel()
        {
            if (_searchCancellation != null && !_searchCancellation.IsCancellationRequested)
            {
                _searchCancellation!.Cancel();
            }

            _searchCancellation = new CancellationTokenSource();
        }

        public virtual ObservableRangeCollection<GeneralPickItemModel> Items { get; } = new();

        public ICommand SearchCommand
        {
            get
            {
                var command = new AsyncCommand(async () =>
                {
                    PageNumber = 0;

                    Cancel();

                    // Page 1 is requested with the fresh token, so a newer search can cancel this
                    // one while it waits for the semaphore or the delegate.
                    await LoadAsync(true, _searchCancellation!.Token);
                });
                return command;
            }
        }

        public ICommand LoadCommand
        {
            get
            {
                var command = new AsyncCommand(async () =>
                {
                    if (IsBusy)
                    {
                        return;
                    }

                    // Paging is attempted only once at least a full page is showing. For example,
                    // 30 items with PageSize 50 means the first page was short, so nothing more is
                    // requested. This call passes no token, so a new search cannot cancel it.
                    if (Items.Count < PageSize)
                    {
                        return;
                    }

                    await LoadAsync(false);
                });

                return command;
            }
        }


        public ICommand SubmitCommand
        {
            get
            {
                return new Command(() => SelectCallback?.Invoke(SelectedIds));
            }
        }

        async Task LoadAsync(bool cleanItems, CancellationToken cancellationToken = default)
        {
            var acquired = false;
            try
            {
                await _semaphoreSlim.WaitAsync(cancellationToken);
                acquired = true;
                // A search requests page 1. After page 1 loads PageNumber is 1, so the next
                // LoadCommand requests page 2.
                var nextPage = cleanItems ? 1 : PageNumber + 1;
                var data = await Delegate(Keyword, nextPage, PageSize, cancellationToken);

                if (cleanItems)
                {
                    // The list is cleared only after the new data arrives, so the old rows stay
                    // visible while the fetch runs.
                    Items.Clear();
                }

                if (data?.Count > 0)
                {
                    foreach (var t in data)
                    {
                        var item = new GeneralPickItemModel
                        {
                            Id = t.Id,
                            Code = t.Code,
                            Name = t.Name,
                            Properties = t.Properties,
                        };
                        // A row is marked selected if its id was chosen earlier, even after a new
                        // search.
                        item.Selected = SelectedIds.Contains(item.Id);
                        item.SelectedCallback = this.OnItemSelected;
                        Items.Add(item);
                    }

                    // PageNumber advances only when the page returned rows, so an empty page is
                    // requested again next time.
                    PageNumber = nextPage;
                }
            }
            catch (Exception)
            {
                // Every exception, including cancellation, is swallowed. If the delegate throws,
                // Items are left untouched.
                return;
            }
            finally
            {
                // The semaphore is released only if WaitAsync succeeded. A wait cancelled before
                // acquiring it must not release.
                if (acquired)
                {
                    _semaphoreSlim.Release();
                }
                IsBusy = false;
            }
        }

        /// <summary>
        /// Flips the row's selection and adds its id to SelectedIds or removes it to match.
        /// </summary>
        private void OnItemSelected(GeneralPickItemModel model)
        {
            model.Selected = !model.Selected;

            if (model.Selected)
            {
                SelectedIds.TryAdd(model.Id);
            }
            else
            {
                SelectedIds.TryRemove(model.Id);
            }
        }
    }
}
