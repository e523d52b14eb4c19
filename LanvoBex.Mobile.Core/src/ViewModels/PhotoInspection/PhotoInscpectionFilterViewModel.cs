/*
 * Backs a filter screen for photo inspection queries. It holds a date range, region, branch,
 * channel type, customer type, customer system, product line, check statuses and an on/off switch,
 * and hands them to the caller as one FilterParam when the choose command runs. The constructor
 * resolves services, wires the picker callbacks and starts loading product lines, regions and the
 * default channel type. Each picker opens as a popup and writes its selection back into this view
 * model. The status picker shares checkStatusList with this class, and ResetQuery restores the
 * starting values, including a fresh default channel type lookup.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Base;
using LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Customer.Common;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Activities;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.PhotoInspection
{
    public class PhotoInscpectionFilterViewModel : ViewModelBase
    {
        private bool _isChecked;

        /// <summary>
        /// The starting display text goes with the two statuses in checkStatusList below, and
        /// ResetQuery restores both together.
        /// </summary>
        private string _chuckStatusName = "已执行达标;已执行未达标";

        /// <summary>
        /// The status picker built in the constructor is given this same list, and the code changes
        /// it in place with Clear and Add rather than replacing it, so the picker and ChooseCommand
        /// always see one list.
        /// </summary>
        private List<ActivityCheckStatusEnum> checkStatusList = new List<ActivityCheckStatusEnum>() { ActivityCheckStatusEnum.Reached, ActivityCheckStatusEnum.NotReached };

        /// <summary>
        /// The default window runs from three months before today up to today; ResetQuery works out
        /// both ends again from the current date.
        /// </summary>
        private DateTime _startDate = DateTime.Today.AddMonths(-3);

        private DateTime _endDate = DateTime.Today;

        private bool _isShowProdLine;

        private string _custChannelTypeName;

        private string _custSystemName;

        private string _banchName;

        private string _custName;

        private string _saleTheme;

        private readonly ICustomerService _customerService;

        private readonly IBaseDataService _baseDataService;

        private readonly ISfaService _sfaService;

        private PhotoCheckStatusViewModel _checkStatusViewModel;
        private SelecteChangelTypesViewModel _selecteChangelTypesViewModel;

        private List<CustomerTypeLookUpDto> _customerTypes;

        /// <summary>
        /// One region popup is kept for the view model's lifetime, so its Selected and Cleared
        /// handlers are attached once in the constructor and reused each time SelectRegionCommand
        /// opens it.
        /// </summary>
        private readonly RegionPickPage _regionPickPage = new RegionPickPage();
        /// <summary>
        /// Filled by InitDataAsync from the region detail lookup.
        /// </summary>
        private List<RegionDto> Regions { get; set; }
        /// <summary>
        /// Filled by InitDataAsync and passed to the product line picker by ProductLineCommand.
        /// </summary>
        public List<BaseLookUpDto> BusinessLineList { get; set; }

        /// <summary>
        /// Set from the "DistributorId" extension value of the branch picker's selection.
        /// </summary>
        public long DistributorId { get; set; }

        public long? BranchId { get; set; }

        public long? CustChannelTypeId { get; set; }

        public string BranchName
        {
            get => _banchName;
            set => SetProperty(ref _banchName, value);
        }

        /// <summary>
        /// Receives the FilterParam built by ChooseCommand; it is skipped when null.
        /// </summary>
        public Action<FilterParam> QueryCallBack { get; set; }

        /// <summary>
        /// Invoked by CloseCommand before the modal page is popped.
        /// </summary>
        public Action CloseCallBack { get; set; }

        /// <summary>
        /// Cast to long and sent as the status of the product line lookup in InitDataAsync.
        /// </summary>
        public ActivityStatusEnum statusEnum { get; set; }

        public CustomerAdminRegionModel RegionModel { get; set; } = new CustomerAdminRegionModel();

        /// <summary>
        /// Sent as IsCheck in FilterParam; SwitchCommand flips it.
        /// </summary>
        public bool IsChucked
        {
            get => _isChecked;
            set => SetProperty(ref _isChecked, value);
        }

        /// <summary>
        /// Set by GetActivityRole to true only when the role lookup returns at least one matching
        /// role.
        /// </summary>
        public bool IsShowProdLine
        {
            get => _isShowProdLine;
            set
            {
                SetProperty(ref _isShowProdLine, value);
            }
        }

        /// <summary>
        /// Its Id and Name are changed in place by the product line picker and by ResetQuery; the
        /// Id goes out as ProdLineId.
        /// </summary>
        public IdNameEntry ProdLineItem { get; set; } = new IdNameEntry();

        public List<CustomerTypeLookUpDto> CustomerTypes {
            get => _customerTypes;
            set => SetProperty(ref _customerTypes, value);
        }

        /// <summary>
        /// Changed in place; picking a new channel type sets it to Id 0 and an empty name because
        /// the customer types offered depend on the channel.
        /// </summary>
        public IdNameEntry CustomerTypeItem { get; set; } = new IdNameEntry();

        public string ChuckStatusName
        {
            get => _chuckStatusName;
            set => SetProperty(ref _chuckStatusName, value);
        }

        public string CustChannelTypeName
        {
            get => _custChannelTypeName;
            set => SetProperty(ref _custChannelTypeName, value);
        }
        public string CustSystemName
        {
            get => _custSystemName;
            set => SetProperty(ref _custSystemName, value);
        }

        public long? CustSystemId { get; set; }
        public string CustName
        {
            get => _custName;
            set => SetProperty(ref _custName, value);
        }
        public string SaleTheme
        {
            get => _saleTheme;
            set => SetProperty(ref _saleTheme, value);
        }

        public DateTime StartDate
        {
            get => _startDate;
            set => SetProperty(ref _startDate, value);
        }

        public DateTime EndDate
        {
            get => _endDate;
            set => SetProperty(ref _endDate, value);
        }

        /// <summary>
        /// Services are resolved before InitDataAsync, which uses them, is called last;
        /// InitDataAsync is not awaited, so construction returns before the data arrives.
        /// </summary>
        public PhotoInscpectionFilterViewModel()
        {
            _customerService = GetService<ICustomerService>();
            _baseDataService = GetService<IBaseDataService>();
            _sfaService = GetService<ISfaService>();
            // When a channel type is picked, its id and name are stored and the customer type
            // choice is reset, because SelectCustomerTypeCommand lists customer types by channel.
            _selecteChangelTypesViewModel = new SelecteChangelTypesViewModel()
            {
                SelectCallback = (result) =>
                {
                    CustChannelTypeId = result.Id;
                    CustChannelTypeName = result.Name;
                    CustomerTypeItem.Id = 0;
                    CustomerTypeItem.Name = string.Empty;
                }
            };
            _checkStatusViewModel = new PhotoCheckStatusViewModel(checkStatusList)
            {
                SureCallback = (resultList) =>
                {
                    // The shared list is cleared and refilled from the picker's result, so the
                    // reference held by the picker stays the same. Each name is followed by a
                    // semicolon, so picks A and B give "A;B;".
                    checkStatusList.Clear();
                    StringBuilder builder = new StringBuilder();
                    foreach (var item in resultList)
                    {
                        builder.Append(item.Name + ";");
                        checkStatusList.Add(item.photoCheckStatusEnum);
                    }
                    ChuckStatusName = builder.ToString();
                }
            };
            // Copies the full region path and full name from the event arguments, then closes the
            // popup.
            _regionPickPage.Selected += async (sender, args) =>
            {
                RegionModel.FullRegionId = args.Get<string>("FullPath");
                RegionModel.FullRegionName = args.Get<string>("FullName");
                await NavigationHelper.PopPopupAsync();
            };

            // Clearing sets both region fields to null, so ChooseCommand then sends no region
            // path.
            _regionPickPage.Cleared += async (_, _) =>
            {
                RegionModel.FullRegionId = RegionModel.FullRegionName = null;
                await NavigationHelper.PopPopupAsync();
            };
            InitDataAsync();
        }

        /// <summary>
        /// Runs the product line and region lookups at the same time and waits for both on a worker
        /// thread, so the calling thread is not held by WaitAll. Any exception from these steps is
        /// caught and ignored, and the fields keep their earlier values.
        /// </summary>
        public async Task InitDataAsync()
        {
            try
            {
                var productLineTask = _baseDataService.LookupProductLineAsync(new Data.Request.Sfa.ProdlineQueryDto
                {
                    status = (long)statusEnum
                });
                var regionTask = _customerService.GetRegionDetail();
                var tasks = new Task[] { productLineTask, regionTask };
                await Task.Run(() => Task.WaitAll(tasks));
                // Both tasks have completed here, so Result returns at once.
                Regions = regionTask.Result;
                BusinessLineList = productLineTask.Result;
                // The role check runs only for group users and is not awaited.
                if (PreferenceService.IsGroupUser)
                {
                    GetActivityRole();
                }
                (CustChannelTypeId, CustChannelTypeName) = await GetDefaultCustChannelTypeAsync("17679");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Looks for any returned role whose RennorixRoleID equals the given code; a null result
        /// leaves IsShowProdLine as it was.
        /// </summary>
        private async void GetActivityRole()
        {
            var result = await _sfaService.GetActivityRoleAsync().IgnoreExceptionAsync(true);
            if (result != null)
            {
                var hasTerminalRole = result.Where(t => t.RennorixRoleID == "5326").ToList();
                IsShowProdLine = hasTerminalRole.Count > 0;
            }
        }


        /// <summary>
        /// Loads up to 999 customer types on page 1 for the current channel, or channel 0 when none
        /// is set, in the Cp business line. It preselects the first one; an empty list changes
        /// nothing, and exceptions are tracked.
        /// </summary>
        private async void GetCustomerType()
        {
            try
            {
                var condition = new CustomerTypeQueryCondition
                {
                    CustChannelTypeId = this.CustChannelTypeId ?? 0,
                    BussLineId = (long)BusinessLineEnum.Cp,
                };
                var customerTypeList = await _customerService.GetCustomerTypesAsync(condition, 999, 1, "");
                if (customerTypeList.Count > 0)
                {
                    CustomerTypes = customerTypeList;
                    CustomerTypeItem.Id = customerTypeList[0].Id;
                    CustomerTypeItem.Name = customerTypeList[0].Name;
                }
            }
            catch (Exception ex)
            {
                ex.Track();
            }
        }

        /// <summary>
        /// Each read of a command property like this one builds a new Command instance.
        /// </summary>
        public ICommand CloseCommand => new Command(async () =>
        {
            CloseCallBack.Invoke();
            await NavigationHelper.PopModalAsync();
        });


        public ICommand ResetCommand => new Command(() =>
        {
            ResetQuery();
        });

        /// <summary>
        /// Builds a FilterParam from the current state; the status list is copied with ToList, so
        /// later picker changes do not reach a query that was already handed out.
        /// </summary>
        public ICommand ChooseCommand => new Command(() =>
        {
            FilterParam filterParam = new FilterParam()
            {
                BeginDate = StartDate,
                EndDate = EndDate,
                CheckStatusList = checkStatusList.ToList(),
                RegionFullPath = RegionModel.FullRegionId,
                BranchId = BranchId,
                CustChannelTypeId = CustChannelTypeId,
                CustTypeId = CustomerTypeItem.Id,
                CustName = CustName,
                SaleTheme = SaleTheme,
                CustSystemId = CustSystemId,
                ProdLineId = ProdLineItem.Id,
                IsCheck = IsChucked
            };
            QueryCallBack?.Invoke(filterParam);
        });

        /// <summary>
        /// A new branch popup is created each time. Its selection sets the branch id, the name and
        /// the distributor id, and Convert.ToInt64 throws if the extension value is not numeric.
        /// </summary>
        public ICommand SelectDistributorBranchCommand => new Command(async () =>
        {
            var popup = new BranchPickPage();
            popup.Selected += async (sender, args) =>
            {
                BranchId = args.Id;
                BranchName = args.Name;
                DistributorId = Convert.ToInt64(args.Extends["DistributorId"]);
                await NavigationHelper.PopPopupAsync();
            };
            await NavigationHelper.PushPopupAsync(popup);
        });

        public ICommand PerformCommand => new Command(async () =>
        {
            // The status picker's view model is reused, so it keeps working on the shared
            // checkStatusList.
            await NavigationHelper.PushPopupAsync(new BaseMultiSelectPage(_checkStatusViewModel));
        });

        public ICommand SwitchCommand => new Command(() =>
        {
            IsChucked = !IsChucked;
        });

        /// <summary>
        /// When a region is already chosen, the popup is preloaded with it and allowed to clear;
        /// otherwise clearing is turned off.
        /// </summary>
        public ICommand SelectRegionCommand => new Command(async () =>
        {
            if (!string.IsNullOrWhiteSpace(RegionModel.FullRegionId))
            {
                _regionPickPage.SetCanClear(true);
                _regionPickPage.SetValue(RegionModel.FullRegionId, RegionModel.FullRegionName);
            }
            else
            {
                _regionPickPage.SetCanClear(false);
            }
            await NavigationHelper.PushPopupAsync(_regionPickPage);
        });

        public ICommand selecteChangelTypesCommand => new Command(async () =>
        {
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(_selecteChangelTypesViewModel));
        });

        public ICommand ProductLineCommand => new Command(async () =>
        {
            // A null product line Id is passed to the picker as 0.
            var viewModel = new SelecteProdLineViewModel(BusinessLineList, ProdLineItem.Id ?? 0)
            {
                SelectCallback = result =>
                {
                    ProdLineItem.Id = result.Id;
                    ProdLineItem.Name = result.Name;
                },
            };
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(viewModel));
        });

        public ICommand SelectCustomerTypeCommand => new Command(async () =>
        {
            // A channel type must be chosen first; without one, a toast is shown and no lookup is
            // made.
            if (CustChannelTypeId == null || CustChannelTypeId < 0)
            {
                DialogService.Toast("请选择渠道");
                return;
            }
            var condition = new CustomerTypeQueryCondition
            {
                CustChannelTypeId = CustChannelTypeId ?? 0,
                BussLineId = (long)BusinessLineEnum.Cp,
            };
            // Customer types are fetched again on each open: page 1, up to 999 entries, filtered
            // by channel and the Cp business line.
            var customerTypeList = await _customerService.GetCustomerTypesAsync(condition, 999, 1, "");
            var viewModel = new SelectCustomerTypeViewModel(customerTypeList, CustomerTypeItem.Id ?? 0)
            {
                SelectCallback = result =>
                {
                    CustomerTypeItem.Id = result.Id;
                    CustomerTypeItem.Name = result.Name;
                },
            };
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(viewModel));
        });

        public ICommand SelectSystemCommand => new Command(async () =>
        {
            var popup = new CustomerSystemPickPage();
            popup.Selected += async (sender, args) =>
            {
                CustSystemId = args.Id;
                CustSystemName = args.Name;
                await NavigationHelper.PopPopupAsync();
            };
            await NavigationHelper.PushPopupAsync(popup);
        });

        /// <summary>
        /// Puts every filter back to its starting value. The channel type is set only after the
        /// awaited default lookup finishes, so it updates later than the other fields.
        /// </summary>
        private async void ResetQuery()
        {
            StartDate = DateTime.Today.AddMonths(-3);
            EndDate = DateTime.Today;
            RegionModel.FullRegionName = null;
            RegionModel.FullRegionId = null;
            BranchId = null;
            BranchName = null;

            CustomerTypeItem.Name = null;
            CustomerTypeItem.Id = null;
            CustName = null;
            SaleTheme = null;
            CustSystemId = null;
            CustSystemName = null;
            ProdLineItem.Name = null;
            ProdLineItem.Id = null;
            IsChucked = false;
            // Refilled in place rather than replaced, so the picker keeps sharing the same list.
            checkStatusList.Clear();
            checkStatusList.AddRange(new[] { ActivityCheckStatusEnum.Reached, ActivityCheckStatusEnum.NotReached });
            // The picker shares this list; its rows are rebuilt from it so that it shows the reset statuses.
            _checkStatusViewModel.InitItems();
            ChuckStatusName = "已执行达标;已执行未达标";
            (long id, string name) = await GetDefaultCustChannelTypeAsync("17679");
            CustChannelTypeId = id;
            CustChannelTypeName = name;
        }
        /// <summary>
        /// Fetches the first page of up to 10 channel types for the Cp business line and takes the
        /// first one whose Code equals the argument; with no match it returns id 0 and an empty
        /// name.
        /// </summary>
        private async Task<(long id, string name)> GetDefaultCustChannelTypeAsync(string code)
        {
            var condition = new CustomerChannelTypeQueryCondition
            {
                BussLineId = (long)BusinessLineEnum.Cp,
            };
            var bl = (await _customerService.GetCustomerChannelTypesAsync(condition, 10, 1, "")).FirstOrDefault(x => x.Code == code);
            return (bl?.Id ?? 0, bl?.Name ?? "");
        }
    }

    /// <summary>
    /// Carries the chosen filters to QueryCallBack; the channel type and status list defaults apply
    /// only when a FilterParam is built without them, since ChooseCommand sets both.
    /// </summary>
    public class FilterParam
    {
        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }
        public long? BranchId { get; set; }
        public string RegionFullPath { get; set; }
        public long? CustChannelTypeId { get; set; } = 17679;
        public long? CustTypeId { get; set; }
        public string CustName { get; set; }
        public string SaleTheme { get; set; }
        public long? CustSystemId { get; set; }
        public long? ProdLineId { get; set; }
        public bool IsCheck { get; set; }
        public List<ActivityCheckStatusEnum> CheckStatusList { get; set; } = new List<ActivityCheckStatusEnum>() { ActivityCheckStatusEnum.Reached, ActivityCheckStatusEnum.NotReached };
    }
}
