/*
 * Hosts a customer list bound to a CpCustomerListViewModelX and four filter buttons along its top.
 * Three of the buttons open reusable list popups, and the fourth opens either a more-filter popup
 * or a MisControl filter page. Each popup's dismissal writes the chosen value into the view model
 * and runs its refresh command. Bindable open flags mark which popup is showing, and computed
 * Has…Filter properties mark which filters differ from their defaults. The view model drives a
 * throttled download progress dialog through callbacks wired when the binding context arrives.
 * Customer-change events from the event bus trigger reloads only while the view is loaded.
 */
using System;
using System.Runtime.CompilerServices;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Event;
using LanvoBex.Mobile.Core.ViewModels.Customer.Cp;
using LanvoBex.Mobile.Core.ViewModels.Customer.Cp.Filter;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Views.Customer.Cp.Filter;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CpCustomerListView : ContentView
    {
        public CpCustomerListView()
        {
            InitializeComponent();
            // Each cell gets a fresh CustomerItemTemplate that holds this view as both root and
            // sole parent value, so templates can reach back to the list view.
            MisControlList.ItemTemplate = new DataTemplate(() => new CustomerItemTemplate { parentValues = new object[] { this }, root = this }.LoadDataTemplate());
        }

        private void OnMisControlItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Forwards the tapped item to the MisControl view model's click command; nothing runs
            // while the view model or that lazy child is still null.
            _viewModel?.LazyMisControlViewModel?.ItemClickCommand.Execute(e.Item);
        }

        public bool IsMoreFilterOpen
        {
            get
            {
                return this._isMoreFilterOpen;
            }
            set
            {
                this._isMoreFilterOpen = value;
                base.OnPropertyChanged("IsMoreFilterOpen");
            }
        }

        /// <summary>
        /// Toggles the plan-visit popup. A click while it is open dismisses it with a null result,
        /// which leaves the filter unchanged. Otherwise the popup and its view model are created on
        /// first use and then reused.
        /// </summary>
        private async void PlanVisitFilterClick(object sender, EventArgs e)
        {
            if (this.IsPlanVisitOpen)
            {
                if (this._planListPopup != null)
                {
                    this._planListPopup.Dismiss(null);
                }
            }
            else
            {
                if (this._planListPopup == null)
                {
                    if (this._planVisitFilterViewModel == null)
                    {
                        this._planVisitFilterViewModel = new PlanVisitFilterViewModel();
                    }
                    this._planListPopup = new BaseListFilterPopup
                    {
                        BindingContext = this._planVisitFilterViewModel,
                        ViewAnimation = null
                    };
                    // The "ItemsSource" path resolves against the popup's own BindingContext, the
                    // plan-visit filter view model.
                    this._planListPopup.SetBinding(BaseListFilterPopup.ItemsSourceProperty, new Binding("ItemsSource", BindingMode.Default, null, null, null, null));
                    // Subscribed only when the popup is created, so reuse never attaches the
                    // handler twice.
                    this._planListPopup.Dismissed += new EventHandler<ResultArg>(this.PlanListPopup_Dismissed);
                }
                // Options are reloaded on every open, before the popup appears.
                this._planVisitFilterViewModel.LoadDatas();
                this.IsPlanVisitOpen = true;
                await this._planListPopup.ShowAsync(this.FilterView);
            }
        }

        /// <summary>
        /// A FilterItemObj result always triggers a refresh, but the type is set only when Original
        /// is a CpPlanVisitType. A null result comes from a manual dismiss and only clears the open
        /// flag.
        /// </summary>
        private void PlanListPopup_Dismissed(object sender, ResultArg e)
        {
            FilterItemObj filter = e.Result as FilterItemObj;
            if (filter != null)
            {
                if (filter.Original is CpPlanVisitType planVisitType)
                {
                    this._viewModel.PlanVisitType = planVisitType;
                }
                this.ExecuteRefresh();
            }
            this.IsPlanVisitOpen = false;
            // HasPlanVisitFilter is computed, so it is re-announced here for the indicator to pick
            // up the new type.
            base.OnPropertyChanged("HasPlanVisitFilter");
        }

        /// <summary>
        /// Same toggle and lazy-creation pattern as the plan-visit filter, applied to the active
        /// filter.
        /// </summary>
        private async void ActiveFilterClick(object sender, EventArgs e)
        {
            if (this.IsActiveOpen)
            {
                if (this._activePopup != null)
                {
                    this._activePopup.Dismiss(null);
                }
            }
            else
            {
                if (this._activePopup == null)
                {
                    if (this._activeFilterViewModel == null)
                    {
                        this._activeFilterViewModel = new ActiveFilterViewModel();
                    }
                    this._activePopup = new BaseListFilterPopup
                    {
                        BindingContext = this._activeFilterViewModel,
                        ViewAnimation = null
                    };
                    this._activePopup.SetBinding(BaseListFilterPopup.ItemsSourceProperty, new Binding("ItemsSource", BindingMode.Default, null, null, null, null));
                    this._activePopup.Dismissed += new EventHandler<ResultArg>(this.ActivePopup_Dismissed);
                }
                this._activeFilterViewModel.LoadDatas();
                this.IsActiveOpen = true;
                await this._activePopup.ShowAsync(this.FilterView);
            }
        }

        /// <summary>
        /// Applies a CpActiveType choice and refreshes whenever any FilterItemObj comes back, then
        /// re-announces HasActiveFilter.
        /// </summary>
        private void ActivePopup_Dismissed(object sender, ResultArg e)
        {
            FilterItemObj filter = e.Result as FilterItemObj;
            if (filter != null)
            {
                if (filter.Original is CpActiveType activeType)
                {
                    this._viewModel.ActiveType = activeType;
                }
                this.ExecuteRefresh();
            }
            this.IsActiveOpen = false;
            base.OnPropertyChanged("HasActiveFilter");
        }

        private async void LatelyVisitFilterClick(object sender, EventArgs e)
        {
            if (this.IsLatelyVisitOpen)
            {
                if (this._latelyListPopup != null)
                {
                    this._latelyListPopup.Dismiss(null);
                }
            }
            else
            {
                if (this._latelyListPopup == null)
                {
                    if (this._latelyVisitFilterViewModel == null)
                    {
                        this._latelyVisitFilterViewModel = new LatelyVisitFilterViewModel();
                    }
                    // Unlike the other two popups, ItemsSource is assigned once rather than bound.
                    // The popup keeps the collection object that existed at creation.
                    this._latelyListPopup = new BaseListFilterPopup
                    {
                        BindingContext = this._latelyVisitFilterViewModel,
                        ViewAnimation = null,
                        ItemsSource = this._latelyVisitFilterViewModel.ItemsSource
                    };
                    this._latelyListPopup.Dismissed += new EventHandler<ResultArg>(this.LatelyListPopup_Dismissed);
                }
                this._latelyVisitFilterViewModel.LoadDatas();
                this.IsLatelyVisitOpen = true;
                await this._latelyListPopup.ShowAsync(this.FilterView);
            }
        }

        /// <summary>
        /// Applies a LatelyVisitType choice, refreshes on any FilterItemObj result, and
        /// re-announces HasLatelyVisitFilter.
        /// </summary>
        private void LatelyListPopup_Dismissed(object sender, ResultArg e)
        {
            FilterItemObj filter = e.Result as FilterItemObj;
            if (filter != null)
            {
                if (filter.Original is LatelyVisitType latelyVisitType)
                {
                    this._viewModel.LatelyVisitType = latelyVisitType;
                }
                this.ExecuteRefresh();
            }
            this.IsLatelyVisitOpen = false;
            base.OnPropertyChanged("HasLatelyVisitFilter");
        }

        /// <summary>
        /// Works in two modes. While the view model is checking MisControl, it awaits the lazily
        /// built filter page and applies its result. Otherwise it toggles the more-filter popup
        /// like the other buttons.
        /// </summary>
        private async void MoreFilterClick(object sender, EventArgs e)
        {
            if (this._viewModel.IsCheckingMisControl)
            {
                // The flag stays true for the whole await. A null param leaves the current
                // MisControl filter in place.
                this.IsMoreFilterOpen = true;
                MisControlFilterParam param = await this._misControlFilter.Value.ExecuteResultAsync(this.FilterView);
                if (param != null)
                {
                    this._viewModel.MisControlViewModel?.StartFilter(param);
                }
                this.IsMoreFilterOpen = false;
            }
            else
            {
                if (this.IsMoreFilterOpen)
                {
                    this._moreFilterPopup?.Dismiss(null);
                }
                else
                {
                    if (this._moreFilterPopup == null)
                    {
                        this._moreFilterPopup = new MoreFilterPopup();
                        this._moreFilterPopup.Dismissed += new EventHandler<ResultArg>(this.MoreFilterPopup_Dismissed);
                    }
                    this.IsMoreFilterOpen = true;
                    await this._moreFilterPopup.ShowAsync(this.FilterView);
                }
            }
        }

        /// <summary>
        /// Only a FilterParam result replaces the view model's filter and refreshes. Any other
        /// result, including null from a toggle-close, only resets the flag.
        /// </summary>
        private void MoreFilterPopup_Dismissed(object sender, ResultArg e)
        {
            if (e.Result is FilterParam)
            {
                FilterParam filter = e.Result as FilterParam;
                this._viewModel.FilterParam = filter;
                this.ExecuteRefresh();
            }
            this.IsMoreFilterOpen = false;
        }

        /// <summary>
        /// Refreshing is delegated to the view model's command and is skipped when that command is
        /// null.
        /// </summary>
        private void ExecuteRefresh()
        {
            this._viewModel.RefreshCommand?.Execute(null);
        }

        public bool IsPlanVisitOpen
        {
            get
            {
                return this._isPlanVisitOpen;
            }
            set
            {
                this._isPlanVisitOpen = value;
                base.OnPropertyChanged("IsPlanVisitOpen");
            }
        }

        /// <summary>
        /// True only when a view model exists and its plan type is not All. For example, All gives
        /// false and any other value gives true.
        /// </summary>
        public bool HasPlanVisitFilter
        {
            get
            {
                return this._viewModel != null && this._viewModel.PlanVisitType != CpPlanVisitType.All;
            }
        }

        public bool IsActiveOpen
        {
            get
            {
                return this._isActiveOpen;
            }
            set
            {
                this._isActiveOpen = value;
                base.OnPropertyChanged("IsActiveOpen");
            }
        }

        /// <summary>
        /// False with no view model or with CpActiveType.Default; any other active type counts as a
        /// filter.
        /// </summary>
        public bool HasActiveFilter
        {
            get
            {
                return this._viewModel != null && this._viewModel.ActiveType != CpActiveType.Default;
            }
        }

        public bool IsLatelyVisitOpen
        {
            get
            {
                return this._isLatelyVisitOpen;
            }
            set
            {
                this._isLatelyVisitOpen = value;
                base.OnPropertyChanged("IsLatelyVisitOpen");
            }
        }

        /// <summary>
        /// False with no view model or with LatelyVisitDefault.
        /// </summary>
        public bool HasLatelyVisitFilter
        {
            get
            {
                return this._viewModel != null && this._viewModel.LatelyVisitType != LatelyVisitType.LatelyVisitDefault;
            }
        }

        /// <summary>
        /// Paired with OnPageUnloaded, so customer changes reach this view only while it is loaded.
        /// </summary>
        private void OnPageLoaded(object sender, EventArgs e)
        {
            EventBus.Current.CustomerChanged += this.OnCustomerChanged;
        }

        private void OnPageUnloaded(object sender, EventArgs e)
        {
            EventBus.Current.CustomerChanged -= this.OnCustomerChanged;
        }

        /// <summary>
        /// Only Cp and Club customer changes reload the list. The returned task is not awaited.
        /// </summary>
        private void OnCustomerChanged(object sender, CustomerChangeArg e)
        {
            if (e.Type == BusinessCustomerType.Cp || e.Type == BusinessCustomerType.Club)
            {
                this._viewModel?.RefreshAsync();
            }
        }

        /// <summary>
        /// Runs when a cell's context changes. It gives the bound model a callback that re-measures
        /// this cell once its detail finishes downloading, so the row height follows the new
        /// content.
        /// </summary>
        private void ItemContextChanged(object sender, EventArgs e)
        {
            ViewCell cell = sender as ViewCell;
            if(cell == null) { return; }
            CpCustomerItemModel model = cell.BindingContext as CpCustomerItemModel;
            if (model != null)
            {
                // Assigning rather than adding means only the most recently bound cell is
                // re-measured for this model.
                model.DetailDownloadedChangedAction = delegate ()
                {
                    cell.ForceUpdateSize();
                };
            }
        }

        /// <summary>
        /// Any dialog already showing is hidden first, so repeated download starts do not stack
        /// dialogs. CancelText is null, so the dialog is built without a cancel option.
        /// </summary>
        private void ShowProgress()
        {
            if (this._progressDialog != null)
            {
                this._progressDialog.Hide();
            }
            this._progressDialog = UserDialogs.Instance.Progress(new ProgressDialogConfig
            {
                Title = "正在下载",
                MaskType = MaskType.Gradient,
                CancelText = null
            });
        }

        /// <summary>
        /// Marshals to the main thread because the view model may report completion from a
        /// background thread. Clearing the field also makes later Progress calls do nothing.
        /// </summary>
        private void HideProgress()
        {
            Device.BeginInvokeOnMainThread(delegate ()
            {
                if (this._progressDialog != null)
                {
                    this._progressDialog.Hide();
                }
                this._progressDialog = null;
            });
        }

        /// <summary>
        /// Throttles title updates to at most one about every 500 ms. The first call passes because
        /// _progressTime starts at DateTime's default value.
        /// </summary>
        private void Progress(float progress)
        {
            bool tooSoon = (DateTime.Now - this._progressTime).TotalMilliseconds < 500.0;
            if(!tooSoon)
            {
                Device.BeginInvokeOnMainThread(delegate ()
                {
                    if (this._progressDialog != null)
                    {
                        // Truncates rather than rounds: 0.4567 becomes 45, shown as 45%.
                        int process = (int)(progress * 100f);
                        this._progressDialog.Title = String.Format("正在下载：{0}%", process);
                        this._progressDialog.Show();
                        // The timestamp moves only when an update is actually shown, so calls made
                        // while no dialog exists do not restart the throttle window.
                        this._progressTime = DateTime.Now;
                    }
                });
            }
        }

        /// <summary>
        /// Unwraps the incoming CpCustomerListViewModel to its ModelX and rebinds the view to that
        /// inner model. It then initializes the model and wires the download callbacks.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            CpCustomerListViewModel dataCtx = this.BindingContext as CpCustomerListViewModel;
            if (dataCtx != null)
            {
                if (this._viewModel != null)
                {
                    // Detaches the previous model's callbacks, so a replaced model can no longer
                    // drive this view's dialog.
                    this._viewModel.DownloadingDataHandler = null;
                    this._viewModel.ProgressChanged = null;
                }
                this._viewModel = dataCtx.ModelX;
                // Reassigning BindingContext raises this override again. That second pass does
                // work only if the new context is also a CpCustomerListViewModel.
                this.BindingContext = this._viewModel;
                this._viewModel.Initialize();
                this._viewModel.DownloadingDataHandler = delegate (bool show)
                {
                    if (show)
                    {
                        this.ShowProgress();
                    }
                    else
                    {
                        this.HideProgress();
                    }
                };
                this._viewModel.ProgressChanged = new Action<float>(this.Progress);
            }
        }

        /// <summary>
        /// Open flags, one per filter button. Each is set just before its popup shows and cleared
        /// by its dismissal handler.
        /// </summary>
        private bool _isPlanVisitOpen;

        private bool _isActiveOpen;

        private bool _isLatelyVisitOpen;

        private bool _isMoreFilterOpen;

        /// <summary>
        /// Popups are created lazily on first click and reused afterwards.
        /// </summary>
        private BaseListFilterPopup _planListPopup;

        private BaseListFilterPopup _latelyListPopup;

        private BaseListFilterPopup _activePopup;

        private MoreFilterPopup _moreFilterPopup;

        private CpCustomerListViewModelX _viewModel;

        /// <summary>
        /// Filter view models are created once and serve as BindingContext for their popups.
        /// </summary>
        private LatelyVisitFilterViewModel _latelyVisitFilterViewModel;

        private PlanVisitFilterViewModel _planVisitFilterViewModel;

        private ActiveFilterViewModel _activeFilterViewModel;

        private IProgressDialog _progressDialog;

        /// <summary>
        /// Time of the last progress update that was shown, used by Progress for throttling.
        /// </summary>
        private DateTime _progressTime;

        /// <summary>
        /// The MisControl filter page is built on its first use and reused for every later
        /// MisControl filter request.
        /// </summary>
        private readonly Lazy<MisControlFilterPage> _misControlFilter = new Lazy<MisControlFilterPage>(() => new MisControlFilterPage());
    }
}
