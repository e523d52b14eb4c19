/*
 * Base for popup pickers that show SingleSelectItem rows, with optional search, refresh and
 * load-more. OnRefresh awaits the subclass's Refersh and replaces Items with its result, while
 * OnLoadMore appends whatever LoadMore returns; both turn any exception into a toast. Load-more
 * state is only stored here, and subclasses report it through LoadMoreComplete, LoadMoreFail and
 * LoadMoreEnd. PopMe closes the popup.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels
{
    public abstract class BaseSingleSelectViewModel : ViewModelBase
    {
        private bool _loadMoreEnable;
        private LoadMoreStatus _loadMoreStatus;

        private bool _isRefreshing;

        public abstract Task<System.Collections.Generic.IEnumerable<SingleSelectItem>> Refersh();

        private string _selectTitle;
        /// <summary>The picker's title (the page shows it above the list).</summary>
        public string SelectTitle
        {
            get { return _selectTitle; }
            set { SetProperty(ref _selectTitle, value); }
        }

        private string _searchPlaceHolder;
        public string SearchPlaceHolder
        {
            get { return _searchPlaceHolder; }
            set { SetProperty(ref _searchPlaceHolder, value); }
        }

        private bool _showSearchBar;

        public bool ShowSearchBar
        {
            get { return _showSearchBar; }
            set { SetProperty(ref _showSearchBar, value); }
        }

        private string _searchText;

        public virtual string SearchText
        {
            get { return _searchText; }
            set { SetProperty(ref _searchText, value); }
        }

        /// <summary>
        /// Both default to false. With ShowRefreshing off, OnRefresh shows no spinner and only
        /// toggles IsBusy.
        /// </summary>
        public virtual bool RefreshEnable => false;
        protected virtual bool ShowRefreshing => false;


        IUserDialogs userDialogs = UserDialogs.Instance;

        public ObservableRangeCollection<SingleSelectItem> Items { get; set; } = new ObservableRangeCollection<SingleSelectItem>();

        public ICommand RefreshCommand => new Command(() => { OnRefresh(); });

        /// <summary>The search box's command; a refresh unless a picker searches its own way.</summary>
        public virtual ICommand SearchCommand => RefreshCommand;

        public ICommand LoadMoreCommand => new Command(() => { OnLoadMore(); });

        public bool LoadMoreEnable
        {
            get { return _loadMoreEnable; }
            set { SetProperty(ref _loadMoreEnable, value); }
        }

        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            set { SetProperty(ref _isRefreshing, value); }
        }

        public LoadMoreStatus LoadMoreStatus
        {
            get { return _loadMoreStatus; }
            set { SetProperty(ref _loadMoreStatus, value); }
        }

        public virtual void InitItems()
        {
            OnRefresh();
        }

        /// <summary>
        /// Items are cleared only after Refersh succeeds, so a failed load keeps the old rows and
        /// shows a toast instead.
        /// </summary>
        public async void OnRefresh()
        {
            IsBusy = true;
            if (!IsRefreshing && ShowRefreshing)
            {
                IsRefreshing = true;
            }

            try
            {
                var items = await Refersh();
                Items.Clear();
                Items.AddRange(items);
            }
            catch (Exception ex)
            {
                Toast(GetMessageForHttpException(ex));
            }

            // This is cleared even when the view, not ShowRefreshing, turned it on, and whether or
            // not loading worked.
            if (IsRefreshing)
            {
                IsRefreshing = false;
            }

            IsBusy = false;
        }

        public async void OnLoadMore()
        {
            try
            {
                // Rows are appended as returned, and the paging position is left to the subclass's
                // LoadMore.
                var items = await LoadMore();
                Items.AddRange(items);
            }
            catch (Exception ex)
            {
                Toast(GetMessageForHttpException(ex));
            }
        }

        /// <summary>
        /// Pickers without paging keep this method. OnLoadMore catches the thrown
        /// MissingMethodException and shows it as a toast.
        /// </summary>
        public virtual Task<System.Collections.Generic.IEnumerable<SingleSelectItem>> LoadMore()
        {
            throw new MissingMethodException("the load mote method is not override");
        }

        public virtual void LoadMoreOk()
        {
        }

        /// <summary>
        /// These methods only record the status; unlike the paging list base, setting it starts no
        /// load.
        /// </summary>
        public void LoadMoreComplete()
        {
            LoadMoreStatus = LoadMoreStatus.IDLE;
        }

        public void LoadMoreFail()
        {
            LoadMoreStatus = LoadMoreStatus.FAIL;
        }

        public void Toast(string message)
        {
            userDialogs.Toast(new ToastConfig(message));
        }

        public void LoadMoreEnd()
        {
            LoadMoreStatus = LoadMoreStatus.END;
        }

        /// <summary>
        /// Each read returns a new Rectangle with x 0, y 1, width 1 and height 0.7, and pickers may
        /// override it.
        /// </summary>
        public virtual Rectangle Bounds
        {
            get { return new Rectangle(0, 1, 1, 0.7f); }
        }

        public virtual async void PopMe()
        {
            await NavigationHelper.PopPopupAsync();
        }
    }

    /// <summary>
    /// One picker row. IsSelected raises change notifications, so the view updates when selection
    /// changes in code.
    /// </summary>
    public class SingleSelectItem : NotificationObject
    {
        private bool _isSelected;

        public string Content { get; set; }

        /// <summary>Id of the record the row stands for, where a picker needs one.</summary>
        public long Id { get; set; }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetProperty(ref _isSelected, value); }
        }

        public bool RowEnable { get; set; } = true;
    }
}
