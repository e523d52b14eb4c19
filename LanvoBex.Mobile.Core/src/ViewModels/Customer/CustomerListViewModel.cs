/*
 * Hosts the customer list screen's tabs. It builds one tab view model for each list the user has
 * permission to see, tracks the selected tab, and turns search, filter and create actions from the
 * parent CustomerViewModel into typed query events that the tab views listen to. Control comes in
 * from the parent through QueryStarted, LocationChanged and AddButtonClicked, which are wired only
 * while this page is on top (OnPageChange); each handler switches on _currentTab and calls the
 * matching Notify method or opens a create page. Each Notify method builds its args from the
 * selected search type, KeyWord, that list's stored filter and the parent's coordinates, and
 * raises the event only when the matching list permission is held. Map work is forwarded to the
 * tab at TabIndex, and the N-type terminal tab is added later, once an asynchronous check finds
 * that its list is not empty.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Controls.Land;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Customer.Fb;
using LanvoBex.Mobile.Core.ViewModels.Customer.Map;
using LanvoBex.Mobile.Core.ViewModels.Customer.Potential;
using LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary;
using LanvoBex.Mobile.Core.ViewModels.KeyAccount.KaCondiment;
using LanvoBex.Mobile.Core.ViewModels.Kv;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Customer.Subsidiary;
using LanvoBex.Mobile.Core.Views.Zalnotix;
using LanvoBex.Mobile.Core.Views.KeyAccount.ECommerce;
using LanvoBex.Mobile.Core.Views.Kv;
using LanvoBex.Mobile.Core.Views.Potential;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.KeyAccount.KaCondiment;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using static LanvoBex.Mobile.Component.Enums.MoudleDefine.Customer.Rest;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    /// <summary>
    /// Serves both as the tab container and, through its map base type, as the map model itself
    /// whenever no tab exists; see MapViewModel.
    /// </summary>
    public class CustomerListViewModel : TabCustomerViewModel, ICustomerListPresenter, ILandscapeControl
    {
        #region QueryParam

        private const string UnknownDistrict = "未知";
        /// <summary>
        /// The identifier and the string it holds differ (ShortName holds "PinCode", Address holds
        /// "DetalAddr"), so code that compares against these keys should use the constant, not the
        /// identifier.
        /// </summary>
        public const string CodeOrName = "CodeOrName";
        public const string ShortName = "PinCode";
        public const string Address = "DetalAddr";
        private string _district;

        #endregion

        public event EventHandler<TabChangedEventArgs> CustomerListTabChanged;
        /// <summary>
        /// Each query event is raised by the matching Notify method below and carries that list's
        /// search type, keyword, filter and location.
        /// </summary>
        public event EventHandler<CustomerClientQueryArgs> QueryCustomerClientParamChanged;
        public event EventHandler<CustomerKvQueryArgs> QueryCustomerKvParamChanged;
        public Action<FilterOpenStateArgs> FilterOpenStateChanged { set; get; }
        /// <summary>
        /// Re-raised from the parent's LocationChanged with the parent's current location as the
        /// payload.
        /// </summary>
        public event EventHandler<AMapLocationInfo> LocationChanged;
        public event EventHandler<CustomerPotentinalQueryArgs> QueryCustomerPotentialParamChanged;
        public event EventHandler<HighSeasCustomerQueryArgs> QueryHighSeasCustomerParamChanged;
        public event EventHandler<SubsidiaryCustomerClientQueryArgs> SubsidiaryCustomerParamChanged;
        /// <summary>
        /// The N-type terminal list reuses CustomerClientQueryArgs but has its own filter field, so
        /// the two terminal lists filter independently.
        /// </summary>
        public event EventHandler<CustomerClientQueryArgs> DalviTorTerminalFilterParamChanged;

        /// <summary>
        /// Invoked by ChangeTabIndex with the new index; passing raise as false changes the tab
        /// without invoking it.
        /// </summary>
        public Action<int> TabFromTabItemChanged;

        /// <summary>
        /// Created once and reused; its OnChanged handler writes District and RegionId and then
        /// pops the modal page.
        /// </summary>
        private readonly CustomerCityPickPage _customerCityPickPage;
        private bool _showFilter;
        /// <summary>
        /// Cached result of the N-type emptiness check; the public setter below also inserts the
        /// tab.
        /// </summary>
        private bool _isDalviTorTerminalListEmpty;
        //筛选参数
        private CustomerFilterModel _customerClientFilterParam;
        /// <summary>
        /// Last filter applied for each client-style list, kept so that later keyword searches
        /// reuse it until the matching filter command replaces it.
        /// </summary>
        private CustomerFilterModel _dalviTorTerminalFilterParam;
        private CustomerFilterModel _subsidiaryCustomerFilterParam;
        private Page _landScapeDetail = LandscapeLayoutPage.EmptyPage;
        private AMapLocationInfo _currentLocationInfo;
        private List<SearchType> _searchTypes;
        /// <summary>
        /// _currentTab and _tabIndex change together only in ChangeTabIndex; the Show flags and
        /// ShowCreateButton all read _currentTab.
        /// </summary>
        private CustomerListTab _currentTab;
        private bool _mapShown;

        private ICustomerService _customerService;
        private int _tabIndex;

        /// <summary>
        /// Tab item
        /// </summary>
        public ObservableRangeCollection<TabViewModel> TabItems { get; } = new ObservableRangeCollection<TabViewModel>();

        /// <summary>
        /// SearchTypes and _customerService are assigned before ResetTab, because ResetTab ends by
        /// starting the N-type check, which calls the service.
        /// </summary>
        public CustomerListViewModel(CustomerViewModel parent, string tabTitle, ImageSource normalIcon, ImageSource selectedIcon)
            : base(parent, tabTitle, normalIcon, selectedIcon)
        {
            ParentViewModel = parent;
            SearchTypes = new List<SearchType>();

            _customerService = GetService<ICustomerService>();

            _customerCityPickPage = new CustomerCityPickPage(OnDetailItemBack);
            _customerCityPickPage.OnChanged += async (obj, args) =>
            {
                District = args.Data.Name;
                RegionId = args.Data.Id;
                await NavigationHelper.PopModalAsync();
            };

            EventBus.Current.LogStatusOut += OnUserLogOut;

            ResetTab();
        }

        /// <summary>
        /// Both properties are computed from the current permissions, so raising them makes
        /// bindings read fresh values once the user has logged out.
        /// </summary>
        private void OnUserLogOut(object sender, EventArgs e)
        {
            RaisePropertyChanged(nameof(ShowCreateButton));
            RaisePropertyChanged(nameof(ShowKaCustomerTab));
        }

        public CustomerViewModel ParentViewModel { get; }

        public Page LandScapePageDetail
        {
            get => _landScapeDetail;
            set => SetProperty(ref _landScapeDetail, value);
        }

        public CustomerKvFilterResult CustomerKvFilterParam { set; get; }

        public PotentialCustomerFilterResult PotentialCustomerFilterParam { set; get; }

        public HighSeasFilterParam HighSeasFilterParam { set; get; }

        /// <summary>
        /// Always false on the high-seas tab. The KA tab shows it unconditionally; every other tab
        /// needs its own condition. On the potential tab the user must not be a business
        /// distributor, while on the N-type tab the user must be one and also hold the create
        /// right. ChangeTabIndex copies this value to the parent, so the parent is updated only
        /// when the tab changes.
        /// </summary>
        public override bool ShowCreateButton =>
            !ShowHighSeasCustomer
            && ((ShowClientCustomer && FunctionalAuthHelper.Instance.FindAuth(Terminal.Function.CreateEnabled))
            || ShowKaCustomer
            || (ShowPotentialCustomer && !PreferenceService.IsBussinessDistributor)
            || (ShowSubsidiaryCustomer && PreferenceService.IsSubsidiaryEmployeeType)
            || (ShowDalviTorTerminal && PreferenceService.IsBussinessDistributor && FunctionalAuthHelper.Instance.FindAuth(LanvoBex.Mobile.Component.Enums.MoudleDefine.Customer.Rest.DalviTorTerminal.Function.CreateEnabled)));

        /// <summary>
        /// Written together with District by the city picker.
        /// </summary>
        protected long RegionId { set; get; }

        public string District
        {
            set => SetProperty(ref _district, value);
            get => _district;
        }

        /// <summary>
        /// Each flag compares _currentTab with a different tab, so at most one of them is true at a
        /// time.
        /// </summary>
        public bool ShowClientCustomer => _currentTab == CustomerListTab.CustomerClient;

        public bool ShowKaCustomer => _currentTab == CustomerListTab.CustomerKv;

        public bool ShowPotentialCustomer => _currentTab == CustomerListTab.CustomerPotinal;

        public bool ShowHighSeasCustomer => _currentTab == CustomerListTab.HighSeasCustomer;

        public bool ShowSubsidiaryCustomer => _currentTab == CustomerListTab.SubsidiaryCustomer;

        public bool ShowDalviTorTerminal => _currentTab == CustomerListTab.DalviTorTerminal;

        public CustomerListTab CurrentTab => _currentTab;

        public CustomerClientViewModel ClientViewModel => GetSubViewModel<CustomerClientViewModel>(CustomerListTab.CustomerClient);

        public CustomerKvViewModel KvViewModel => GetSubViewModel<CustomerKvViewModel>(CustomerListTab.CustomerKv);

        public PotentialCustomerListViewModel PotentialCustomerViewModel => GetSubViewModel<PotentialCustomerListViewModel>(CustomerListTab.CustomerPotinal);

        public HighSeasCustomerListViewModel HighSeasCustomerListViewModel => GetSubViewModel<HighSeasCustomerListViewModel>(CustomerListTab.HighSeasCustomer);

        public SubsidiaryCustomerListViewModel SubsidiaryCustomerListViewModel => GetSubViewModel<SubsidiaryCustomerListViewModel>(CustomerListTab.SubsidiaryCustomer);

        public DalviTorTerminalListViewModel DalviTorTerminalListViewModel => GetSubViewModel<DalviTorTerminalListViewModel>(CustomerListTab.DalviTorTerminal);

        /// <summary>
        /// Returns the first tab with a matching Tab value, or null when that tab was never
        /// created, for example because its permission is missing or the N-type tab has not been
        /// inserted yet.
        /// </summary>
        public T GetSubViewModel<T>(CustomerListTab tab) where T : TabViewModel
            => TabItems.Where(item => item.Tab == tab).Cast<T>()?.FirstOrDefault();


        public bool ShowFilter
        {
            set
            {
                SetProperty(ref _showFilter, value);
                // Invoked on every set, even when the value is unchanged, so closing an already
                // closed panel still calls the handler.
                FilterOpenStateChanged?.Invoke(new FilterOpenStateArgs(value, _currentTab));
            }
            get => _showFilter;
        }

        /// <summary>
        /// The selected tab supplies the map data; with no tabs the container answers for itself.
        /// </summary>
        public override CustomerAMapViewModel MapViewModel
        {
            get
            {
                if (!TabItems.Any())
                {
                    return this;
                }
                return TabItems[TabIndex];
            }
        }

        public List<SearchType> SearchTypes
        {
            set => SetProperty(ref _searchTypes, value);
            get => _searchTypes;
        }

        /// <summary>
        /// Plain auto-property with no change notification; Parent_QueryStarted copies
        /// Parent.SearchText into it, and every Notify method reads it.
        /// </summary>
        public string KeyWord
        {
            set;
            get;
        }

        /// <summary>
        /// Out-of-range values, including any value while TabItems is empty, are ignored silently;
        /// valid values go through ChangeTabIndex, which also invokes TabFromTabItemChanged.
        /// </summary>
        public int TabIndex
        {
            get => _tabIndex;
            set
            {
                if (value < 0 || value >= TabItems.Count)
                {
                    return;
                }
                ChangeTabIndex(value);
            }
        }

        #region Command

        /// <summary>
        /// Opening and closing only set ShowFilter, which also reports the new state through
        /// FilterOpenStateChanged.
        /// </summary>
        public ICommand ShowFilterCommand => new Command(() => { ShowFilter = true; });
        public ICommand CancelFilterCommand => new Command(() => { ShowFilter = false; });

        /// <summary>
        /// Applying a filter stores it, closes the panel and re-queries at once; the stored filter
        /// is then reused by later keyword searches.
        /// </summary>
        public ICommand QueryCustomerClientFilterCommand => new Command<CustomerFilterModel>(paramer =>
        {
            _customerClientFilterParam = paramer;
            ShowFilter = false;
            NotifyCustomerClientQueryChanged();
        });

        public ICommand QueryDalviTorTerminalFilterCommand => new Command<CustomerFilterModel>(paramer =>
        {
            _dalviTorTerminalFilterParam = paramer;
            ShowFilter = false;
            NotifyDalviTorTerminalQueryChanged();
        });

        public ICommand QuerySubsidiaryCustomerFilterCommand => new Command<CustomerFilterModel>(paramer =>
        {
            _subsidiaryCustomerFilterParam = paramer;
            ShowFilter = false;
            NotifySubsidiaryCustomerQueryChanged();
        });

        /// <summary>
        /// The KA, potential and high-seas filters are kept in public properties rather than
        /// private fields, but follow the same store, close and re-query order.
        /// </summary>
        public ICommand QueryCustomerKvFilterCommand => new Command<CustomerKvFilterResult>(result =>
        {
            CustomerKvFilterParam = result;
            ShowFilter = false;
            NotifyCustomerKvQueryChanged();
        });

        public ICommand QueryPotentialCustomerFilterCommand => new Command<PotentialCustomerFilterResult>(result =>
        {
            PotentialCustomerFilterParam = result;
            ShowFilter = false;
            NotifyPotentialCustomerQueryChanged();
        });
        public ICommand QueryHighSeasCustomerFilterCommand => new Command<HighSeasFilterParam>(param =>
        {
            HighSeasFilterParam = param;
            ShowFilter = false;
            NotifyHighSeasCustomerQueryChanged();
        });

        public ICommand OnPageDestroyCommand => new Command(() =>
        {
            ;
        });

        #endregion

        /// <summary>
        /// Parent events carry a business line, and the handlers here ignore any event whose line
        /// differs from this value.
        /// </summary>
        public override BusinessLineEnum BusinessLine => BusinessLineEnum.CustomerManager;

        /// <summary>
        /// The caller must pass a valid index, because unlike the TabIndex setter this method
        /// checks only that TabItems is not empty. After marking the new tab as checked, it pushes
        /// that tab's map model, hint text and create-button state to the parent.
        /// </summary>
        public void ChangeTabIndex(int value, bool raise = true)
        {
            if (!TabItems.Any())
            {
                return;
            }

            // _tabIndex still holds the old position here, so the uncheck must run before
            // _tabIndex is reassigned. If value equals the old index, the tab ends up checked.
            TabItems[_tabIndex].IsChecked = false;
            TabItems[value].IsChecked = true;
            var target = TabItems[value];
            _currentTab = target.Tab;
            _tabIndex = value;
            Parent.MapViewModel = target;
            Parent.SearchPlaceHolder = target.HintPlaceHolder;
            // Reads ShowCreateButton after _currentTab was updated above, so the parent gets the
            // value for the new tab.
            Parent.ShowCreateButton = ShowCreateButton;
            RaisePropertyChanged(nameof(TabIndex));
            if (raise)
            {
                TabFromTabItemChanged?.Invoke(value);
            }
        }

        /// <summary>
        /// Routes the parent's add button by the current tab; the high-seas tab has no case, so
        /// nothing opens there.
        /// </summary>
        private async void Parent_AddButtonClicked(object sender, CustomerArgs e)
        {
            if (e.BusinesLine != BusinessLine)
            {
                return;
            }
            switch (_currentTab)
            {
                case CustomerListTab.CustomerClient:
                    CreateClientCustomerPage();
                    break;
                case CustomerListTab.CustomerKv:
                    GotoKaPage();
                    break;
                case CustomerListTab.CustomerPotinal:
                    // Passes a callback that re-runs the potential list query.
                    await NavigationHelper.PushPageAsync(new CreateOrUpdatePotentialCustomerPage(null, () => NotifyPotentialCustomerQueryChanged(), OnDetailItemBack), true, false, this);
                    break;
                case CustomerListTab.SubsidiaryCustomer:
                    await NavigationHelper.PushPageAsync(new CreateOrUpdateSubsidiaryCustomerPage(null, () => NotifySubsidiaryCustomerQueryChanged()));
                    break;
                case CustomerListTab.DalviTorTerminal:
                    GotoCreateDalviTorTerminalPage();
                    break;
            }
        }

        private void Parent_LocationChanged(object sender, EventArgs e)
        {
            LocationChanged?.Invoke(this, Parent.CurrentLocationInfo);
        }

        /// <summary>
        /// Copies the search text first, then waits for a fresh location with any errors ignored,
        /// so that the Notify call below uses the newest coordinates.
        /// </summary>
        private async void Parent_QueryStarted(object sender, CustomerArgs e)
        {
            if (e.BusinesLine != BusinessLine)
            {
                return;
            }
            KeyWord = Parent.SearchText;
            await ParentViewModel.ForceLocationAsync().IgnoreExceptionAsync();
            if (_currentTab == CustomerListTab.CustomerClient)
            {
                NotifyCustomerClientQueryChanged();
            }
            else if (_currentTab == CustomerListTab.CustomerKv)
            {
                NotifyCustomerKvQueryChanged();
            }
            else if (_currentTab == CustomerListTab.CustomerPotinal)
            {
                NotifyPotentialCustomerQueryChanged();
            }
            else if (_currentTab == CustomerListTab.HighSeasCustomer)
            {
                NotifyHighSeasCustomerQueryChanged();
            }
            else if (_currentTab == CustomerListTab.SubsidiaryCustomer)
            {
                NotifySubsidiaryCustomerQueryChanged();
            }
            else if (_currentTab == CustomerListTab.DalviTorTerminal)
            {
                NotifyDalviTorTerminalQueryChanged();
            }
        }

        #region 新增功能

        /// <summary>
        /// Builds matching lists of labels and actions from the user's customer types, with the
        /// terminal type left out; an empty type list still offers the KA option. Example: types
        /// {Condiment, ECommerce} give two options, so a bottom sheet opens, and choosing index 1
        /// runs GotoECommercePage. With only one option, that action runs directly.
        /// </summary>
        private async void GotoKaPage()
        {
            List<EmployeeCustomerType> types = PreferenceService.EmployeeCustomerTypes.Where(type => type != EmployeeCustomerType.Terminal).ToList();
            List<string> options = new List<string>();
            List<Action> funcs = new List<Action>();
            if (types.Count == 0 || types.Contains(EmployeeCustomerType.KaAndGroup))
            {
                options.Add("添加ka客户");
                funcs.Add(GotoAddKaCustomerPage);
            }
            if (types.Contains(EmployeeCustomerType.Condiment))
            {
                options.Add("添加调味品客户");
                funcs.Add(GotoAddKaCondimentPage);
            }
            if (types.Contains(EmployeeCustomerType.HotelAndWestern))
            {
                options.Add("添加酒店西餐客户");
                funcs.Add(GotoAddKaHotelPage);
            }
            if (types.Contains(EmployeeCustomerType.ECommerce))
            {
                options.Add("添加电商平台客户");
                funcs.Add(GotoECommercePage);
            }
            if (options.Count <= 1)
            {
                funcs[0]();
            }
            else
            {
                // The index from the sheet selects the same position in both lists, so options and
                // funcs must always be added in step.
                await NavigationHelper.PushPopupAsync(new CommonBottomSheetPage("选择客户类型", options, index =>
                {
                    string selected = options[index];
                    funcs[index]();
                }));
            }
        }

        /// <summary>
        /// Zalnotix employees choose between two create routes in a bottom sheet; every other user
        /// goes straight to the terminal create page.
        /// </summary>
        private async void CreateClientCustomerPage()
        {
            if (GlobalInfoHelper.Instance.IsZalnotixEmployee)
            {
                var options = new List<string>();
                var funcs = new List<Action>();
                options.Add("益分销新增");
                options.Add("丰厨新增");
                funcs.Add(GotoCreateTerminalCustomerPage);
                funcs.Add(GotoCreateZalnotixCustomerPage);

                await NavigationHelper.PushPopupAsync(new CommonBottomSheetPage(null, options, (index) =>
                {
                    string selected = options[index];
                    funcs[index]();
                }));
            }
            else
            {
                GotoCreateTerminalCustomerPage();
            }
        }

        /// <summary>
        /// Subscribes to CustomerChanged before pushing the page, so an add or edit made there
        /// re-runs the client list query.
        /// </summary>
        private async void GotoCreateTerminalCustomerPage()
        {
            var page = new AddCustomerPage(null, -1, OnDetailItemBack);
            page.CustomerChanged += OnClientCustomerChanged;
            await NavigationHelper.PushPageAsync(page, true, false, this);
        }

        private async void GotoCreateDalviTorTerminalPage()
        {
            // Opens the same page in DalviTor mode. Any CustomerChanged event refreshes the N-type
            // list, without the change-type check that the client handler makes.
            var page = new AddCustomerPage(null, -1, OnDetailItemBack, BusinessCustomerType.DalviTor) { Title = "添加N型终端" };
            page.CustomerChanged += OnDalviTorCustomerChanged;
            await NavigationHelper.PushPageAsync(page, true, false, this);
        }

        private async void GotoCreateZalnotixCustomerPage()
        {
            await NavigationHelper.PushPageAsync(new ZalnotixWebPage(WebControlType.Customer));
        }

        /// <summary>
        /// The KA add pages share AddKvCustomerPage and differ only in view model and title; each
        /// success callback re-runs the KA list query.
        /// </summary>
        private async void GotoAddKaCustomerPage()
        {
            Action<CustomerKvDto> onSubmit = (kvCustomer) =>
            {
                NotifyCustomerKvQueryChanged();
            };
            var viewModel = new AddKvCustomerViewModel { SubmitSuccessCallback = onSubmit };
            var page = new AddKvCustomerPage(viewModel, null, OnDetailItemBack)
            {
                Title = "编辑KA客户"
            };
            await NavigationHelper.PushPageAsync(page, true, false, this);
        }

        private async void GotoAddKaCondimentPage()
        {
            Action<KaCondimentDto> onSubmit = (kvCustomer) =>
            {
                NotifyCustomerKvQueryChanged();
            };
            var viewModel = new CreateOrUpdateKaCondimentViewModel(KaCustomerType.Condiment) { SubmitSuccessCallback = onSubmit };
            var page = new AddKvCustomerPage(viewModel, null, OnDetailItemBack)
            {
                Title = "编辑调味品客户"
            };
            await NavigationHelper.PushPageAsync(page, true, false, this);
        }

        private async void GotoAddKaHotelPage()
        {
            Action<KaCondimentDto> onSubmit = (kvCustomer) =>
            {
                NotifyCustomerKvQueryChanged();
            };
            var viewModel = new CreateOrUpdateKaCondimentViewModel(KaCustomerType.HotelAndWestern) { SubmitSuccessCallback = onSubmit };
            var page = new AddKvCustomerPage(viewModel, null, OnDetailItemBack)
            {
                Title = "编辑酒店西餐客户"
            };
            await NavigationHelper.PushPageAsync(page, true, false, this);
        }

        private async void GotoECommercePage()
        {
            await NavigationHelper.PushPageAsync(new CreateOrUpdateECommercePage(null, () =>
            {
                NotifyCustomerKvQueryChanged();
            }), true, false, this);
        }

        /// <summary>
        /// Tabs are added in the order of the checks: subsidiary, terminal, high seas, then KA and
        /// potential together, both behind the KA list permission. The N-type tab is not added
        /// here, and no tab is selected here; the emptiness check at the end may add it later.
        /// </summary>
        private void ResetTab()
        {
            List<TabViewModel> addTabs = new List<TabViewModel>();
            if (HasSubsidiaryListPermission)
            {
                addTabs.Add(new SubsidiaryCustomerListViewModel(this, "营业所客户"));
            }
            if (HasTerminalListPermission)
            {
                addTabs.Add(new CustomerClientViewModel(this, "终端客户"));

            }
            if (HasHighSeasListPermission)
            {
                addTabs.Add(new HighSeasCustomerListViewModel(this, "公海客户"));
            }
            if (HasKaListPermission)
            {
                addTabs.Add(new CustomerKvViewModel(this, "KA客户"));
                addTabs.Add(new PotentialCustomerListViewModel(this, "潜力客户"));
            }
            // Adds all tabs in one range call, so listeners get a single Add notification.
            TabItems.AddRange(addTabs, NotifyCollectionChangedAction.Add);
            // Runs without being awaited; the method returns void and completes on its own later.
            CheckDalviTorCustomerEmptyAsync();
        }

        /// <summary>
        /// Only adds and edits refresh the list. If the N-type list was empty, the check runs again
        /// so that the N-type tab can appear once that list has entries.
        /// </summary>
        private void OnClientCustomerChanged(object sender, CustomerChangeArgs customerArg)
        {
            if (customerArg.ChangeType == Views.ChangeType.ADD || customerArg.ChangeType == Views.ChangeType.EDIT)
            {
                NotifyCustomerClientQueryChanged();
                if (IsDalviTorTerminalListEmpty)
                {
                    CheckDalviTorCustomerEmptyAsync();
                }
            }
        }
        #endregion

        #region Query Data

        /// <summary>
        /// Raises the event when the terminal permission is held, and also when neither the
        /// terminal nor the KA permission is held. Example: terminal false with KA false raises it,
        /// while terminal false with KA true does not.
        /// </summary>
        private void NotifyCustomerClientQueryChanged()
        {
            if (HasTerminalListPermission || (!HasTerminalListPermission && !HasKaListPermission))
            {
                // Find takes the first selected search type, giving a null type when none is
                // selected; a missing location becomes latitude 0, longitude 0.
                QueryCustomerClientParamChanged?.Invoke(this, new CustomerClientQueryArgs(SearchTypes.Find(searchType => searchType.IsSelected)?.Type, KeyWord, _customerClientFilterParam, new Latlng(Parent.CurrentLocationInfo?.Latitude ?? 0, Parent.CurrentLocationInfo?.Longitude ?? 0)));
            }
        }

        private void NotifyDalviTorTerminalQueryChanged()
        {
            if (HasDalviTorTerminalListPermission)
            {
                DalviTorTerminalFilterParamChanged?.Invoke(this, new CustomerClientQueryArgs(SearchTypes.Find(searchType => searchType.IsSelected)?.Type, KeyWord, _dalviTorTerminalFilterParam, new Latlng(Parent.CurrentLocationInfo?.Latitude ?? 0, Parent.CurrentLocationInfo?.Longitude ?? 0)));
            }
        }

        private void OnDalviTorCustomerChanged(object sender, CustomerChangeArgs arg)
        {
            NotifyDalviTorTerminalQueryChanged();
        }

        private void NotifySubsidiaryCustomerQueryChanged()
        {
            if (HasSubsidiaryListPermission)
            {
                SubsidiaryCustomerParamChanged?.Invoke(this, new SubsidiaryCustomerClientQueryArgs(SearchTypes.Find(searchType => searchType.IsSelected)?.Type, KeyWord, _subsidiaryCustomerFilterParam, new Latlng(Parent.CurrentLocationInfo?.Latitude ?? 0, Parent.CurrentLocationInfo?.Longitude ?? 0)));
            }
        }

        private void NotifyCustomerKvQueryChanged()
        {
            if (HasKaListPermission)
            {
                QueryCustomerKvParamChanged?.Invoke(this, new CustomerKvQueryArgs(SearchTypes.Find(searchType => searchType.IsSelected)?.Type, KeyWord, CustomerKvFilterParam, new Latlng(Parent.CurrentLocationInfo?.Latitude ?? 0, Parent.CurrentLocationInfo?.Longitude ?? 0)));
            }
        }

        /// <summary>
        /// Unlike the other queries, the potential query carries only the keyword and filter, with
        /// no search type and no location.
        /// </summary>
        private void NotifyPotentialCustomerQueryChanged()
        {
            if (HasPotentialListPermission)
            {
                QueryCustomerPotentialParamChanged?.Invoke(this, new CustomerPotentinalQueryArgs(KeyWord, PotentialCustomerFilterParam));
            }
        }

        private void NotifyHighSeasCustomerQueryChanged()
        {
            if (HasHighSeasListPermission)
            {
                QueryHighSeasCustomerParamChanged?.Invoke(this, new HighSeasCustomerQueryArgs(SearchTypes.Find(searchType => searchType.IsSelected)?.Type, KeyWord, HighSeasFilterParam, new Latlng(Parent.CurrentLocationInfo?.Latitude ?? 0, Parent.CurrentLocationInfo?.Longitude ?? 0)));
            }
        }

        #endregion

        /// <summary>
        /// N型终端菜单是否显示
        /// </summary>
        private async void CheckDalviTorCustomerEmptyAsync()
        {
            // Returns before calling the service when the user is logged out or lacks the N-type
            // list right, which leaves the flag unchanged.
            if (AuthorizationServices.Unauthenticated || !HasDalviTorTerminalListPermission)
            {
                return;
            }
            // A null result counts as empty, and any entries count as not empty.
            bool notEmpty = await _customerService.QueryDalviTorCustomerAbstractListAsync(true).IgnoreExceptionAsync()?.ContinueWith(task =>
            {
                var result = task.Result;
                if (result == null)
                {
                    return false;
                }
                return result.Any();
            });
            // The setter runs for either outcome, but it changes TabItems only when the list is
            // not empty.
            IsDalviTorTerminalListEmpty = !notEmpty;
        }

        /// <summary>
        /// Setting false inserts the N-type tab once, right after the terminal tab, or first when
        /// there is no terminal tab; setting true never removes it. Example: tabs [subsidiary,
        /// terminal, high seas] with high seas selected (_tabIndex 2). Terminal is at 1, so the new
        /// tab goes to 2 and the selection moves to 3, keeping high seas selected.
        /// </summary>
        public bool IsDalviTorTerminalListEmpty
        {
            get => _isDalviTorTerminalListEmpty;
            set
            {
                _isDalviTorTerminalListEmpty = value;
                if (!value)
                {
                    if (!TabItems.ContainsTab(CustomerListTab.DalviTorTerminal))
                    {
                        int index = TabItems.IndexOfTab(CustomerListTab.CustomerClient);
                        index = index < 0 ? 0 : index + 1;
                        TabItems.Insert(index, new DalviTorTerminalListViewModel(Parent, this, "N型终端"));
                        // When the new tab lands at or before the selected position it shifts the
                        // selected tab one place right, so the selection follows that tab to keep
                        // the checked state, current tab and parent map in step. A first tab is
                        // selected directly.
                        if (TabItems.Count == 1)
                        {
                            ChangeTabIndex(index);
                        }
                        else if (index <= _tabIndex)
                        {
                            ChangeTabIndex(_tabIndex + 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the KA list permission for binding; OnUserLogOut raises its change notification.
        /// </summary>
        public bool ShowKaCustomerTab => HasKaListPermission;

        /// <summary>
        /// Each permission property queries FunctionalAuthHelper on every read, so no value is
        /// cached across user changes.
        /// </summary>
        public bool HasTerminalListPermission => FunctionalAuthHelper.Instance.FindAuth(Terminal.List);

        public bool HasKaListPermission => FunctionalAuthHelper.Instance.FindAuth(KA.List);

        public bool HasPotentialListPermission => FunctionalAuthHelper.Instance.FindAuth(LanvoBex.Mobile.Component.Enums.MoudleDefine.Customer.Rest.Potential.List);

        public bool HasHighSeasListPermission => FunctionalAuthHelper.Instance.FindAuth(HighSeas.List);

        public bool HasSubsidiaryListPermission => FunctionalAuthHelper.Instance.FindAuth(LanvoBex.Mobile.Component.Enums.MoudleDefine.Customer.Rest.Subsidiary.List);

        public bool HasDalviTorTerminalListPermission => FunctionalAuthHelper.Instance.FindAuth(LanvoBex.Mobile.Component.Enums.MoudleDefine.Customer.Rest.DalviTorTerminal.List);

        /// <summary>
        /// Delegates to the selected tab; with no tabs it returns an empty marker list.
        /// </summary>
        public override Task<List<MarkerInfo>> FetchMarkersAsync(int size, Latlng coord, CancellationToken cancellationToken = default)
        {
            if (TabItems.Any())
            {
                return TabItems[TabIndex].FetchMarkersAsync(size, coord, cancellationToken);
            }
            return Task.FromResult(new List<MarkerInfo>());
        }

        /// <summary>
        /// Hands the click to the selected tab and returns a completed task straight away.
        /// </summary>
        public override Task MarkerClickAsync(string markerTitle)
        {
            if (TabItems.Any())
            {
                TabItems[TabIndex].MarkerClickAsync((markerTitle));
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Attaches to the parent's events while this page is on top and detaches otherwise, so
        /// searches, location updates and add clicks reach only the visible list. Calls should
        /// alternate between true and false so that each subscription has one matching removal.
        /// </summary>
        public override void OnPageChange(bool isSelfTop)
        {
            if (isSelfTop)
            {
                ParentViewModel.QueryStarted += Parent_QueryStarted;
                ParentViewModel.LocationChanged += Parent_LocationChanged;
                ParentViewModel.AddButtonClicked += Parent_AddButtonClicked;
            }
            else
            {
                ParentViewModel.QueryStarted -= Parent_QueryStarted;
                ParentViewModel.LocationChanged -= Parent_LocationChanged;
                ParentViewModel.AddButtonClicked -= Parent_AddButtonClicked;
            }

        }
    }
}
