/*
 * Shows a paged list of customers loaded from the customer service and keeps it in step with
 * changes made elsewhere. Each page request is built from the parent view model's location and
 * search text plus the current filter, and each returned item is mapped into an item view model
 * using that location. Opening an item records it as the current item. Messages from other screens
 * then remove that item and lower the total. The subscriptions last until Dispose, which a logout
 * also triggers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Messages;
using LanvoBex.Mobile.Core.Models.Customer.Cp;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Customer.Cp.Filter;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Customer.Cp;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Cp
{
    public class MisControlCustomerListViewModel : BaseListPagingViewModel<MisControlCustomerDto, MisControlItemViewModel>, INaviSelector
    {
        #region private fields

        private ICustomerService _customerService;

        /// <summary>
        /// Set only by ItemClickCommand; the message handlers compare incoming customer ids against
        /// it, so only the most recently opened item can be removed.
        /// </summary>
        private MisControlItemViewModel? _currentItem;
        private long _totalCount;

        /// <summary>
        /// Stays null until StartFilter is called; the query then sends null for the date range and
        /// the verification flag.
        /// </summary>
        private MisControlFilterParam _filterParam;

        #endregion



        #region ctor
        /// <summary>
        /// Subscriptions made here stay active until Dispose runs, either on logout or from the
        /// owner.
        /// </summary>
        internal MisControlCustomerListViewModel(CustomerViewModel grandViewModel)
        {
            GrandViewModel = grandViewModel;
            _customerService = GetService<ICustomerService>();

            RegisterEvents();
        } 
        #endregion


        #region commands

        public ICommand ItemClickCommand => new AsyncCommand<MisControlItemViewModel>(item =>
        {
            // Stored before navigating so the message handlers can match the detail page's results
            // to this row.
            _currentItem = item;
            return MisControlDetailPage.StartAsync(item.CustomerId);
        });

        #endregion


        #region logic methods
        private void RegisterEvents()
        {
            EventBus.Current.LogStatusOut += OnLogout;

            // The string keys here must match those in UnRegisterEvents, or the handlers stay
            // subscribed after disposal.
            MessagingCenter.Instance.Subscribe<MisControlCustVerfiMessage>(this, "Msg.MisControlChanged", VerificationCallback);

            MessagingCenter.Instance.Subscribe<MisControlRelationMessage>(this, MessageContants.MisControlRelationMsg, RelationCallback);

            // Only messages sent by a MisControlDetailViewModel reach this handler.
            MessagingCenter.Instance.Subscribe<MisControlDetailViewModel, MisControlClearedMessage>(
                this, "MisControlCleared", async (_, args) =>
                {
                    if (_currentItem?.CustomerId == args.CustomerId)
                    {
                        ItemsSource.Remove(_currentItem);
                        TotalCount--;
                    }
                });
        }

        private void RelationCallback(MisControlRelationMessage obj)
        {
            if (_currentItem?.CustomerId == obj.SrcMisControlCustId)
            {
                ItemsSource.Remove(_currentItem);
                TotalCount--;
            }
        }

        private void VerificationCallback(MisControlCustVerfiMessage arg2)
        {
            // The row is removed only when the message reports that the customer no longer exists.
            if (_currentItem?.CustomerId == arg2.CustomerId && !arg2.IsExists)
            {
                ItemsSource.Remove(_currentItem);
                TotalCount--;
            }
        }

        private void OnLogout(object sender, EventArgs e)
        {
            Dispose();
        }

        private void UnRegisterEvents()
        {
            EventBus.Current.LogStatusOut -= OnLogout;
            MessagingCenter.Instance.Unsubscribe<MisControlCustVerfiMessage>(this, "Msg.MisControlChanged");
            MessagingCenter.Instance.Unsubscribe<MisControlRelationMessage>(this, MessageContants.MisControlRelationMsg);
            MessagingCenter.Instance.Unsubscribe<MisControlDetailViewModel, MisControlClearedMessage>(this, "MisControlCleared");
        }

        protected override void Dispose(bool disposing)
        {
            // Handlers are detached only on an explicit dispose, not when called with disposing
            // false.
            if (disposing)
            {
                UnRegisterEvents();
            }

            base.Dispose(disposing);
        }

        #endregion


        #region properties

        public long TotalCount
        {
            get => _totalCount;
            set => SetProperty(ref _totalCount, value);
        }

        private CustomerViewModel GrandViewModel { get; }


        /// <summary>
        /// Mapping is synchronous and wrapped in a completed task; each DTO receives the parent's
        /// current location when it is mapped.
        /// </summary>
        protected override Func<List<MisControlCustomerDto>, Task<List<MisControlItemViewModel>>> Convertor =>
            list => Task.FromResult(
                list.Select(dto => dto.Map().Run(GrandViewModel.CurrentLocationInfo)).ToList());

        public override async void RefreshAsync()
        {
            // Any failure to get the location is ignored, so the list still reloads with whatever
            // location the parent holds.
            await GrandViewModel.ForceLocationAsync().IgnoreExceptionAsync();
            base.RefreshAsync();
        }

        protected override async Task<List<MisControlCustomerDto>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            var data = await _customerService.QueryMissingControlCustomerListAsync(GenerateQueryDto(),
                new QueryPageParams(pageNumber, PageSize), cancellationToken);

            // The total is taken only from an unsearched first page. For example, with 40
            // customers, a search returning 3 leaves TotalCount at 40. A filter alone does not
            // block the update.
            if (pageNumber == 1 && string.IsNullOrEmpty(GrandViewModel.SearchText))
            {
                TotalCount = data.TotalCount;
            }

            return data.Items;
        }

        private MisControlCustomerQueryDto GenerateQueryDto()
        {
            return new MisControlCustomerQueryDto()
            {
                Latitude = GrandViewModel.CurrentLocationInfo?.Latitude,
                Longitude = GrandViewModel.CurrentLocationInfo?.Longitude,
                CreateTimeBegin = _filterParam?.BeginDate,
                CreateTimeEnd = _filterParam?.EndDate,
                IsChecked = _filterParam?.IsVerification,
                Name = GrandViewModel.SearchText
            };
        }
        #endregion

        #region 导航
        public ICommand NaviCommand => new Command<MisControlItemViewModel>(
            item =>
            {
                // A zero in either coordinate counts as missing location; the user gets a toast
                // and no navigation starts.
                if (item.Latitude == 0 || item.Longitude == 0)
                {
                    DialogService.Toast("没有位置信息");
                    return;
                }

                // Passing this as the selector lets the map service call SelectNavi to let the
                // user pick a navigation option.
                GetService<IAMapService>().SelectNavi(new AddressInfo()
                {
                    Latitude = item.Latitude,
                    Longitude = item.Longitude,
                    Address = item.AddressName,
                }, this);
            });

        #endregion

        #region 筛选
        public void StartFilter(MisControlFilterParam filterParam)
        {
            // Replaces the previous filter entirely and then reloads the list.
            _filterParam = filterParam;
            RefreshAsync();
        }
        #endregion


        public Task<int> SelectNavi(IList<string> naviList, CancellationToken cancellationToken = default)
        {
            // Shows a page listing the options and returns its result data; the token only cancels
            // the continuation, not the page itself.
            var result = new SelectNaviPage(naviList).ExecuteAsync().ContinueWith(task => task.Result.ResultData, cancellationToken);

            return result;
        }
    }
}
