/*
 * Runs a salesman picker page scoped to one account header, with search, pull-to-refresh and paged
 * loading. Refresh resets to page 1 and replaces the list; setting LoadMoreStatus to LOADING or
 * RELOADING appends a further page. Without a MulitiSelectCallback a tap returns that salesman
 * through SelectCallback and pops the page; with one, taps toggle items and the commit returns all
 * ticked salesmen. Loaded items whose Id is in AlreadySelect start ticked.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels
{
    public class SelectSalesmanViewModel : ViewModelBase
    {
        private string _searchText;
        public ObservableRangeCollection<SelectSalesmanModel> Salesmans { get; set; } = new ObservableRangeCollection<SelectSalesmanModel>();
        private long accountHeaderId;
        private ICustomerService customerService;
        private bool _isRefrehsing;
        private LoadMoreStatus _loadMoreStatus;
        private bool _loadMoreEnable;
        /// <summary>
        /// One-based page counter: Refresh resets it to 1, LoadMore adds 1 before requesting, and a
        /// retry after failure reuses it.
        /// </summary>
        private int pageNo = 1;
        private bool _isMulitiSelect;
        private Action<List<SalesmanDto>> _mulitiSelectCallback;

        public SelectSalesmanViewModel(long accountHeaderId,List<long> alreadySelect)
        {
            AlreadySelect = alreadySelect;
            this.accountHeaderId = accountHeaderId;
            customerService = GetService<ICustomerService>();
        }
        public bool IsMulitiSelect { get => _isMulitiSelect; set => SetProperty(ref _isMulitiSelect, value); }
        public Action<SalesmanDto> SelectCallback { get; set; }
        /// <summary>
        /// Setting this also switches IsMulitiSelect, so assigning null brings back single-select
        /// taps.
        /// </summary>
        public Action<List<SalesmanDto>> MulitiSelectCallback { 
            get 
            { 
                return _mulitiSelectCallback;
            } 
            set
            {
                _mulitiSelectCallback = value;
                IsMulitiSelect = value != null;
            }
        }
        /// <summary>
        /// Must be non-null before loading, since every fetched salesman is checked against it.
        /// </summary>
        public List<long> AlreadySelect { get; set; }
        /// <summary>
        /// The view drives paging by setting this: LOADING requests the next page and RELOADING
        /// repeats the current one; IDLE, END and FAIL, set by this class itself, only store the
        /// value.
        /// </summary>
        public LoadMoreStatus LoadMoreStatus { get => _loadMoreStatus; 
            set { SetProperty(ref _loadMoreStatus, value); 
                if(value == LoadMoreStatus.LOADING)
                {
                    LoadMore();
                }
                else if (value == LoadMoreStatus.RELOADING)
                {
                    LoadMore(false);
                }
            }
        }
        public bool LoadMoreEnable { get => _loadMoreEnable; set => SetProperty(ref _loadMoreEnable, value);  }

        public string SearchText
        {
            get => _searchText; set
            {
                SetProperty(ref _searchText, value);
            }
        }
        public bool IsRefreshing
        {
            get
            {
                return _isRefrehsing;
            }
            set
            {
                SetProperty(ref _isRefrehsing, value);
            }
        }
        public ICommand SearchCommand => new Command(() =>
        {
            Refresh();
        });
        public ICommand RefreshCommand => new Command(() =>
        {
            Refresh();
        });
        public ICommand CancelSearchCommand => new Command(() =>
        {
            SearchText = "";
            Refresh();
        });
        public ICommand TextClearCommand => new Command(()=> 
        {
            Refresh();
        });
        public ICommand ItemClickCommand => new Command((arg) => 
        {
            // Expects the list's ItemTappedEventArgs, whose item is a SelectSalesmanModel.
            var delviceArg = arg as Xamarin.Forms.ItemTappedEventArgs;
            var item = delviceArg.Item as SelectSalesmanModel;
            if(!IsMulitiSelect)
            {
                SelectCallback?.Invoke(item.Salesman);
                PopMe();
            }
            else
            {
                // Multi-select only flips the tick; nothing is returned until the commit.
                item.IsSelected = !item.IsSelected;
            }
        });
        protected override void OnCommitClick()
        {
            // Gathers ticked items from all pages loaded so far, in list order, then closes the
            // page.
            MulitiSelectCallback?.Invoke(Salesmans.Where(model => model.IsSelected).Select(model => model.Salesman).ToList());
            PopMe();
        }

        public async void Refresh()
        {
            if (!IsRefreshing)
            {
                BeginRefresh();
            }
            RestPage();
            try
            {
                // ContinueWith maps the page to row models; reading task.Result rethrows a failed
                // request, which lands in the catch below.
                var salesmans = await customerService.RequestSalesman(SearchText, accountHeaderId, pageNo).ContinueWith<List<SelectSalesmanModel>>(task =>
                {
                    return task.Result.Select(item => new SelectSalesmanModel(item) { IsSelected = AlreadySelect.Any(id =>  id== item.Id) }).ToList();
                });
                // The old list is cleared only after the request succeeds, so a failed refresh
                // keeps what was shown.
                Salesmans.Clear();
                Salesmans.AddRange(salesmans);
                if (LoadMoreEnable != true)
                {
                    LoadMoreEnable = true;
                }
                // A page of 20 or more items leaves paging idle for another load; fewer, e.g. 13,
                // means the end was reached.
                if (salesmans.Count >= 20)
                {
                    LoadMoreStatus = LoadMoreStatus.IDLE;
                }
                else
                    LoadMoreStatus = LoadMoreStatus.END;
            }
            catch (Exception ex)
            {
                DialogService.Toast(GetMessageForHttpException(ex), ToastPosition.Bottom);
                // Paging stays off after a failed refresh until a later refresh succeeds.
                LoadMoreEnable = false;
            }
            // Runs after success and failure alike, since the catch swallows the exception.
            EndRefreshing();
        }
        /// <summary>
        /// Appends a page without clearing; insercasePage is false for RELOADING so the failed page
        /// is asked for again.
        /// </summary>
        private async void LoadMore(bool insercasePage = true)
        {
            if (insercasePage)
            {
                InsercasePage();
            }
            try
            {
                var salesmans = await customerService.RequestSalesman(SearchText, accountHeaderId, pageNo).ContinueWith<List<SelectSalesmanModel>>(task =>
                {
                    return task.Result.Select(item => new SelectSalesmanModel(item) { IsSelected = AlreadySelect.Any(id =>  id==item.Id) }).ToList();
                });
                Salesmans.AddRange(salesmans);
                if (salesmans.Count >= 20)
                {
                    LoadMoreStatus = LoadMoreStatus.IDLE;
                }
                else
                    LoadMoreStatus = LoadMoreStatus.END;
            }
            catch (Exception)
            {
                // pageNo keeps the failed page, e.g. 3, so a RELOADING retry requests page 3
                // rather than 4.
                LoadMoreStatus = LoadMoreStatus.FAIL;
            }
        }
        private void RestPage()
        {
            pageNo = 1;
        }
        public void InsercasePage()
        {
            pageNo += 1;
        }
        public async void PopMe()
        {
            await NavigationHelper.PopPageAsync();
        }
        public void BeginRefresh()
        {
            // The change is queued on the main thread and so may land after this method returns.
            Device.BeginInvokeOnMainThread(() =>
            {
                IsRefreshing = true;
            });
        }
        public void EndRefreshing()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                IsRefreshing = false;
            });
        }
    }
    /// <summary>
    /// Convert gives true only for a SalesmanDto value with a long parameter above zero and an
    /// equal Id; an int or string parameter, or an id of 0 or less, gives false.
    /// </summary>
    public class IsSelectSalesmanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if(value is SalesmanDto salesman && parameter is long salesmanId)
            {
                if(salesmanId > 0)
                {
                    return salesman.Id == salesmanId;
                }
            }
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
