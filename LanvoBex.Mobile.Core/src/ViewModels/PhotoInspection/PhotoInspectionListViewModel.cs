/*
 * Drives a two-tab list of photo inspection bills, one tab for activities under way and one for
 * those that have ended, each with its own page counter, end-of-list flag and collection. Status
 * picks the shown tab (0 for under way, anything else for ended), and the refresh and load-more
 * commands act only on that tab. Every load goes through SearchAsync, which builds a query from
 * FilterParam plus the page and tab, maps the response into item models, and clears or appends to
 * the tab's collection. IsBusy keeps refresh and load-more from overlapping, and Initialize sets
 * the default channel type filter before filling both tabs.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.PhotoInspection;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Sfa;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.PhotoInspection
{
    /// <summary>
    /// 照片检核-单据列表
    /// </summary>
    public class PhotoInspectionListViewModel : ViewModelBase
    {
        #region Property

        private int _status;
        /// <summary>
        /// Selected tab: LoadMoreCommand and LoadRequest treat 0 as the under-way tab and any other
        /// value as the ended tab.
        /// </summary>
        public int Status
        {
            get { return _status; }
            set
            {
                SetPropertyIfDifferent(ref _status, value);
            }
        }
        /// <summary>
        /// These read RunningState, which has no notification of its own, so SearchAsync raises
        /// change events for both names whenever it sets or clears a flag.
        /// </summary>
        public bool IsUnderwayRunning => RunningState[ActivityStatusEnum.Underway];
        public bool IsFinishedRunning => RunningState[ActivityStatusEnum.End];
        #endregion

        #region Member
        private readonly ISfaService _sfaService;
        private readonly ICustomerService _customerService;
        /// <summary>
        /// Each tab keeps its own page counter, so loading more on one tab leaves the other's as it is.
        /// </summary>
        private readonly Dictionary<ActivityStatusEnum, int> pageNum = new Dictionary<ActivityStatusEnum, int>()
        {
            { ActivityStatusEnum.Underway, 1 },
            { ActivityStatusEnum.End, 1 },
        };
        /// <summary>
        /// Also the end-of-list test: a page with fewer than 20 items marks its tab as complete.
        /// </summary>
        private const int pageSize = 20;
        /// <summary>
        /// Set for a tab once one of its pages comes back shorter than pageSize, and only cleared
        /// by a refresh of that tab; after that LoadMoreCommand does nothing on that tab.
        /// </summary>
        private readonly Dictionary<ActivityStatusEnum, bool> loadComplete = new Dictionary<ActivityStatusEnum, bool>()
        {
            { ActivityStatusEnum.Underway, false },
            { ActivityStatusEnum.End, false },
        };
        private bool refreshComplete = true;
        #endregion

        #region Field
        private static readonly Dictionary<ActivityStatusEnum, bool> RunningState = new Dictionary<ActivityStatusEnum, bool>()
        {
            { ActivityStatusEnum.Underway, false },
            { ActivityStatusEnum.End, false },
        };

        /// <summary>
        /// Refreshes clear the tab's collection before adding, while load-more only appends, so
        /// these hold every page fetched since the last refresh.
        /// </summary>
        public ObservableRangeCollection<PhotoInspectionItemModel> UnderwayCollection { get; set; } = new ObservableRangeCollection<PhotoInspectionItemModel>();
        public ObservableRangeCollection<PhotoInspectionItemModel> HasEndedCollection { get; set; } = new ObservableRangeCollection<PhotoInspectionItemModel>();
        /// <summary>
        /// The date filter starts out as the three months up to today.
        /// </summary>
        public FilterParam FilterParam { get; set; } = new FilterParam
        {
            BeginDate = DateTime.Today.AddMonths(-3),
            EndDate = DateTime.Today,
        };

        #endregion

        public PhotoInspectionListViewModel()
        {
            _sfaService = GetService<ISfaService>();
            _customerService = GetService<ICustomerService>();
        }

        #region Command
        public ICommand TabChangedCommand
        {
            get
            {
                return new Command<TabSelectionChangedEventArgs>(async (args) =>
                {
                    return;
                });
            }
        }
        public ICommand SwitchFilterStatusCommand
        {
            get
            {
                return new Command((args) =>
                {
                    // A string is parsed, so "1" gives 1; an int is taken as is; any other
                    // argument, including null, keeps the current Status.
                    Status = args switch
                    {
                        string str => int.Parse(str),
                        int i => i,
                        _ => Status,
                    };
                });
            }
        }
        public ICommand RefreshCommand
        {
            get
            {
                return new Command((args) =>
                {
                    // A refresh requested while IsBusy is set is dropped, not queued; SearchAsync
                    // clears IsBusy when the response or an error arrives.
                    if (IsBusy)
                    {
                        return;
                    }
                    IsBusy = true;
                    LoadRequest(true);
                });
            }
        }
        public ICommand LoadMoreCommand
        {
            get
            {
                return new Command((args) =>
                {
                    var statusEnum = Status == 0 ? ActivityStatusEnum.Underway : ActivityStatusEnum.End;
                    if (!loadComplete[statusEnum] && !IsBusy)
                    {
                        IsBusy = true;
                        // The counter moves before the request, so with the tab on page 1 this
                        // asks for page 2.
                        pageNum[statusEnum]++;
                        SearchAsync(statusEnum, pageNum[statusEnum]);
                    }
                });
            }
        }
        /// <summary>
        /// SearchAsync hands this one command to every item model as TapCommand, and it opens the
        /// detail page from the tapped bill's TableBillID, BillTypeId and CustId.
        /// </summary>
        ICommand GotoDetailCommand
        {
            get
            {
                return new Command<PhotoInspectionItemModel>((model) =>
                {
                    NavigationHelper.PushPage(() => new PhotoInspectionDetailPage(model.TableBillID, model.BillTypeId, model.CustId));
                });
            }
        }
        #endregion

        #region Method
        public override async Task Initialize()
        {
            // The returned Id is what lands in code and becomes the channel type filter; name goes
            // unused. "17679" is matched against channel type codes, and no match leaves the
            // filter at 0.
            var (code, name) = await GetDefaultCustChannelTypeAsync("17679");
            FilterParam.CustChannelTypeId = code;
            // Both tabs are filled at start-up with their first page, before any paging, and each
            // clears its own collection.
            SearchAsync(ActivityStatusEnum.Underway, pageNum[ActivityStatusEnum.Underway], true);
            SearchAsync(ActivityStatusEnum.End, pageNum[ActivityStatusEnum.End], true);
        }

        /// <summary>
        /// Only RefreshCommand calls this, always with true, so the shown tab's collection is
        /// replaced by its first page.
        /// </summary>
        private void LoadRequest(bool isRefresh)
        {
            // Paging of the shown tab starts over, so its end-of-list flag must be reset or load-more
            // would stay blocked after the last refresh.
            var statusEnum = Status == 0 ? ActivityStatusEnum.Underway : ActivityStatusEnum.End;
            loadComplete[statusEnum] = false;
            pageNum[statusEnum] = 1;
            SearchAsync(statusEnum, pageNum[statusEnum], isRefresh);
        }

        /// <param name="isRefresh">刷新数据时清空旧数据</param>
        private async void SearchAsync(ActivityStatusEnum statusEnum, int pageNumber, bool isRefresh = false)
        {
            // The query copies FilterParam now, so filter changes made while the request runs
            // apply only to the next load.
            var query = GenerateQueryCondition(statusEnum, pageNumber, pageSize);
            try
            {
                // The tab's running flag stays set until the finally block, so its indicator
                // covers success and failure alike.
                RunningState[statusEnum] = true;
                RaisePropertyChanged(nameof(IsUnderwayRunning), nameof(IsFinishedRunning));
                var photoItems = await _sfaService.SearchPhotoActivityListAsync(query);
                // IsBusy is released before the collections change, here on success and in the
                // catch block on failure.
                IsBusy = false;
                // Clearing waits until the response is in, so the old list stays visible during a
                // refresh.
                if (statusEnum == ActivityStatusEnum.Underway && isRefresh)
                    UnderwayCollection.Clear();
                if (statusEnum == ActivityStatusEnum.End && isRefresh)
                    HasEndedCollection.Clear();
                // A null response or null Items adds nothing and leaves the end-of-list flag as it
                // was; on a refresh the collection is already empty by then.
                if (photoItems?.Items != null)
                {
                    // For example, 13 items on a page sets the flag; exactly 20 leaves it clear,
                    // and the following load-more then decides, ending the list even if that page
                    // is empty.
                    if (photoItems.Items.Count < pageSize)
                    {
                        loadComplete[statusEnum] = true;
                    }
                    List<PhotoInspectionItemModel> items = new List<PhotoInspectionItemModel>();
                    foreach (var column in photoItems.Items)
                    {
                        PhotoInspectionItemModel model = new PhotoInspectionItemModel()
                        {
                            TableBillID = column.TableBillID,
                            BillTypeId = column.BillTypeId,
                            CustId = column.CustId,
                            ShopType = column.ShopType,
                            BrandId = column.BrandId,
                            BreedId = column.BreedId,
                            BrandName = column.BrandName,
                            BreedName = column.BreedName,
                            CustCode = column.CustCode,
                            CustName = column.CustName,
                            ActivityName = column.ActivityName,
                            ProdLineName = column.ProdLineName,
                            BGAactapplyNo = column.BGAactapplyNo,
                            TapCommand = GotoDetailCommand
                        };
                        items.Add(model);
                    }
                    if (statusEnum == ActivityStatusEnum.Underway)
                        UnderwayCollection.AddRange(items);
                    else
                        HasEndedCollection.AddRange(items);
                }
            }
            catch (Exception ex)
            {
                // A failed load changes neither collection nor the end-of-list flag; the toast
                // text comes from GetMessageForHttpException.
                IsBusy = false;
                DialogService.Toast(GetMessageForHttpException(ex), ToastPosition.Bottom);
            }
            finally
            {
                RunningState[statusEnum] = false;
                RaisePropertyChanged(nameof(IsUnderwayRunning), nameof(IsFinishedRunning));
            }
        }

        private PhotoListCheckQueryCondition GenerateQueryCondition(ActivityStatusEnum statusEnum, int pageNumber, int pageSize)
        {
            // Every filter field is copied from FilterParam; only the page values and Status come
            // from the arguments, and the pageSize parameter hides the class constant.
            return new PhotoListCheckQueryCondition
            {
                PageNum = pageNumber,
                PageSize = pageSize,
                BeginDate = this.FilterParam.BeginDate,
                EndDate = this.FilterParam.EndDate,
                CheckStatusList = this.FilterParam.CheckStatusList,
                BranchId = this.FilterParam.BranchId,
                RegionFullPath = this.FilterParam.RegionFullPath,
                CustChannelTypeId = this.FilterParam.CustChannelTypeId,
                CustTypeId = this.FilterParam.CustTypeId,
                CustName = this.FilterParam.CustName,
                SaleTheme = this.FilterParam.SaleTheme,
                ProdLineId = this.FilterParam.ProdLineId,
                Status = statusEnum,
                IsCheck = this.FilterParam.IsCheck,
                CustSystemId = this.FilterParam.CustSystemId
            };
        }

        /// <summary>
        /// 获取默认渠道
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        private async Task<Tuple<long, string>> GetDefaultCustChannelTypeAsync(string code)
        {
            // Channel types are always looked up for the Cp business line.
            var custChannelTypeCondition = new CustomerChannelTypeQueryCondition()
            {
                BussLineId = (long)BusinessLineEnum.Cp
            };
            // The first type whose Code equals the argument wins; when none matches, the Id falls
            // back to 0.
            var customerChannelType = (await _customerService.GetCustomerChannelTypesAsync(custChannelTypeCondition)).FirstOrDefault(x => x.Code == code);
            return Tuple.Create(customerChannelType?.Id ?? 0, customerChannelType?.Name ?? "");
        }
        #endregion
    }
}
