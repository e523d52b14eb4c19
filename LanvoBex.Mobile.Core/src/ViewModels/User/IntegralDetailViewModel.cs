/*
 * Loads integral history in pages of 20 for the selected operation type and shows it grouped by
 * day. Switching tabs or refreshing resets paging and clears the groups, while loading more
 * fetches the next page. GetAsync cancels any load still in flight, so only the newest request
 * fills the list. It also merges a page's items into an existing day group when a day spans two
 * pages.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Request.User;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.User
{
    public class IntegralDetailViewModel : ViewModelBase
    {
        #region private filed...

        private const int pageSize = 20;
        private readonly IUserService userService;
        private readonly object lockObj = new object();

        private CancellationTokenSource cts;
        private IntegralOperationType operationType;
        private int tabIndex;
        private int pageNum = 1;
        private bool loadComplete;

        #endregion

        #region property...

        /// <summary>
        /// Setting a tab deselects the old tab, selects the new one, takes its operation type from
        /// the tab's data and reloads from page 1.
        /// </summary>
        public int TabIndex
        {
            get { return tabIndex; }
            set
            {
                OperationTypes[tabIndex].Selected = false;
                SetProperty(ref tabIndex, value);
                var tab = OperationTypes[value];
                tab.Selected = true;
                operationType = (IntegralOperationType)tab.Data;
                GetAsync(true);
            }
        }

        public List<TabData> OperationTypes { get; } = new List<TabData>
        {
            new TabData(IntegralOperationType.All) { Selected = true, Text = IntegralOperationType.All.GetDescription() },
            new TabData(IntegralOperationType.Increase) {Text = IntegralOperationType.Increase.GetDescription()},
            new TabData(IntegralOperationType.Decrease) { Text = IntegralOperationType.Decrease.GetDescription() },
        };

        public ObservableRangeCollection<IntegralDetailGroupViewModel> Groups { get; } = new ObservableRangeCollection<IntegralDetailGroupViewModel>();

        #endregion

        /// <summary>
        /// Starts loading page 1 right away, using the current operationType value.
        /// </summary>
        public IntegralDetailViewModel() : base()
        {
            userService = GetService<IUserService>();
            GetAsync();
        }

        public ICommand RefreshCommand => new Command(() =>
        {
            if (IsBusy)
            {
                return;
            }

            GetAsync(true);
        });

        /// <summary>
        /// Ignored once a short page has marked the list complete or while a load is running;
        /// otherwise it advances the page before fetching.
        /// </summary>
        public ICommand LoadMoreCommand => new Command(args =>
        {
            if (loadComplete || IsBusy)
            {
                return;
            }

            pageNum += 1;
            GetAsync();
        });

        private async void GetAsync(bool refresh = false)
        {
            if (refresh)
            {
                pageNum = 1;
                loadComplete = false;
                Groups.Clear();
            }

            // A load already in flight is cancelled rather than awaited, and its result is then
            // discarded by the check after the await.
            if (IsBusy)
            {
                try
                {
                    cts?.Cancel();
                }
                catch { }
            }
            else
            {
                IsBusy = true;
            }

            // Each call keeps its own token source in currentCts, so later checks can tell whether
            // a newer call has replaced it.
            var currentCts = cts = new CancellationTokenSource();

            try
            {
                var result = await userService
                    .SearchIntegralHistoryAsync(operationType, pageSize, pageNum, cancellationToken: cts.Token);
                if (currentCts.IsCancellationRequested)
                {
                    return;
                }

                // A page shorter than pageSize is the last one; for example, 13 items with
                // pageSize 20 stops further load-more requests.
                if (result.Items.Count < pageSize)
                {
                    loadComplete = true;
                }

                var needAddGroups = new List<IntegralDetailGroupViewModel>();

                // Items are grouped by calendar day, newest day first, and each day is matched to
                // an existing group by its formatted label.
                var dataSource = result.Items.OrderByDescending(item => item.OperationTime.Date).GroupBy(i => i.OperationTime.Date);
                foreach (var group in dataSource)
                {
                    var date = group.Key.ToString("yyyy年MM月dd日");
                    var currentGroup = Groups.FirstOrDefault(group => group.Date == date);
                    // Days not yet shown become new groups that are added in one batch, while a
                    // day continuing from the previous page is appended to its existing group.
                    if (currentGroup is null)
                    {
                        var g = new IntegralDetailGroupViewModel { Date = date, };
                        foreach (var item in group)
                        {
                            g.Add(item);
                        }
                        needAddGroups.Add(g);
                        continue;
                    }

                    foreach (var item in group)
                    {
                        currentGroup.Add(item);
                    }
                }

                IsBusy = false;

                Groups.AddRange(needAddGroups);

            }
            catch (TaskCanceledException)
            {
                // Only the call whose source is still current clears IsBusy; a cancelled older
                // call leaves it set for the newer load.
                if (cts == currentCts)
                {
                    IsBusy = false;
                }
            }
            catch (Exception e)
            {
                IsBusy = false;
                DialogService.Toast(GetMessageForHttpException(e), ToastPosition.Bottom);
            }
            finally
            {
                currentCts.Dispose();
            }
        }
    }
}
