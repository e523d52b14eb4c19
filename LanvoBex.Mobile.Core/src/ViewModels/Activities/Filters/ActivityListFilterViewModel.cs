/*
 * Backs the top filter panel of the promotion activity list: a date range, a to-store flag, an
 * activity check status grid and a product line grid. The product lines come from the base-data
 * service. Both grids lay items out three per row, and their Selected handlers clear the other
 * items so only one choice stays marked. Assigning LastQuery copies an earlier query into the
 * panel. QueryCommand writes the panel back into that same LastQuery object and then invokes
 * DoQuery, so the caller reads the filters from the object it passed in.
 */
using LanvoBex.Mobile.Core.ViewModels;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using System.Linq;
using System.Collections.ObjectModel;
using System.Timers;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Request.Activities;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Data.Request.Sfa;

namespace LanvoBex.Mobile.Core.ViewModels.Activities.Filters
{
    /// <summary>
    ///  推广活动 - 顶部筛选框 - VM
    /// </summary>
    public class ActivityListFilterViewModel : ViewModelBase
    {
        /// <summary>
        /// Four fixed status options built by CreateParams, in display order rather than Id order.
        /// </summary>
        public ObservableCollection<ActivityStatusModel> ActivityStatusItems { get; } = new ObservableCollection<ActivityStatusModel>();

        /// <summary>
        /// Filled later by loadProdLineData from the base-data lookup.
        /// </summary>
        public ObservableRangeCollection<ProductLineModel> ProductLineItems { get; } = new ObservableRangeCollection<ProductLineModel>();


        private DateTime? _selectStartTime;
        private DateTime? _selectEndTime;
        private string _selectStartTimeStr;
        private string _selectEndTimeStr;
        private bool? _isGoToShop;
        /// <summary>
        /// GenerateQuery mutates this instance in place and never replaces it.
        /// </summary>
        private ActivityListQueryDto _lastQuery;

        private IBaseDataService _baseDataService;

        public ActivityListFilterViewModel()
        {
            _baseDataService = new BaseDataService();

            // CreateParams contains no await, so it runs to completion here and the status items
            // exist when the constructor returns. Product lines arrive later.
            CreateParams();
            loadProdLineData();
        }

        #region 筛选条件属性
        public string StartTimeStr
        {
            get { return _selectStartTimeStr; }
            set { SetProperty(ref _selectStartTimeStr, value); }
        }

        public string EndTimeStr
        {
            get { return _selectEndTimeStr; }
            set { SetProperty(ref _selectEndTimeStr, value); }
        }

        /// <summary>
        /// Setting a date also refreshes its display string, formatted yyyy/MM/dd, with an empty
        /// string for null. The slash in that format is the current culture's date separator.
        /// </summary>
        public DateTime? StartTime
        {
            get { return _selectStartTime; }
            set
            {
                SetProperty(ref _selectStartTime, value);
                if (value != null)
                {
                    StartTimeStr = value?.ToString("yyyy/MM/dd");
                }
                else
                    StartTimeStr = "";

            }

        }
        public DateTime? EndTime
        {
            get
            {
                return _selectEndTime;
            }
            set
            {
                SetProperty(ref _selectEndTime, value);
                if (value != null)
                {
                    EndTimeStr = value?.ToString("yyyy/MM/dd");
                }
                else
                    EndTimeStr = "";

            }

        }

        public ActivityListQueryDto LastQuery
        {
            get
            {
                return _lastQuery;
            }
            // SetWithLastQuery runs on every assignment, even when the same reference is set
            // again, so the panel is always re-filled from the query.
            set
            {
                SetProperty(ref _lastQuery, value);
                SetWithLastQuery();
            }
        }

        /// <summary>
        /// 是否到店
        /// </summary>
        public bool? IsGoToShop
        {
            get { return _isGoToShop; }
            set { SetProperty(ref _isGoToShop, value); }
        }

        /// <summary>
        /// 筛选层查询事件
        /// </summary>
        public Action DoQuery { get; set; }

        /// <summary>
        /// 筛选层取消事件
        /// </summary>
        public Action DoCancel { get; set; }

        /// <summary>
        /// 是否子级账号
        /// </summary>
        public bool IsSubsidiaryCustomer { get; set; } = false;

        #endregion

        #region 构建基础参数

        /// <summary>
        /// 构建基础参数
        /// </summary>
        private async void CreateParams()
        {
            // GenerateQuery casts these Ids straight to ActivityCheckStatusEnum, so each Id must
            // match an enum value.
            List<LovValueDto> codeNames = new List<LovValueDto>() { 
                new LovValueDto() { Id=3,Name="执行未达标" },
                new LovValueDto() { Id=1,Name="执行达标" },
                new LovValueDto() { Id=2,Name="未执行" },
                new LovValueDto() { Id=0,Name="未检查" },
            };

            // The grid positions wrap every three columns. The four statuses land at (0,0), (0,1),
            // (0,2) and (1,0).
            var row = 0;
            var col = 0;

            foreach (var codeName in codeNames)
            {
                var model = new ActivityStatusModel(codeName.Name, row, col, codeName.Id);
                model.Selected += StatusSelected;
                ActivityStatusItems.Add(model);
                col++;
                if (col >= 3)
                {
                    row++;
                    col = 0;
                }
            }
        }

        /// <summary>
        /// 加载产品分线数据
        /// </summary>
        private async void loadProdLineData()
        {
            try
            {
                // async void: the constructor does not wait, so ProductLineItems can still be
                // empty when LastQuery is set; each item receives LastQuery as it is added.
                var res = await _baseDataService.LookupProductLineAsync(new ProdlineQueryDto() { status = 2 });

                var row = 0;
                var col = 0;

                // The list is cleared first so it holds only the lines from this response.
                ProductLineItems.Clear();

                foreach (var r in res)
                {
                    var model = new ProductLineModel(r.Name, row, col, r.Id);
                    model.Selected += ProdLineSelected;
                    ProductLineItems.Add(model);
                    if (LastQuery != null)
                    {
                        model.Query = LastQuery;
                    }
                    col++;
                    if (col >= 3)
                    {
                        row++;
                        col = 0;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region 逻辑业务

        /// <summary>
        /// 查询状态点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void StatusSelected(object sender, EventArgs args)
        {
            if (!(sender is ActivityStatusModel))
            {
                return;
            }
            // Clears every item whose Status differs from the sender's, so the grid behaves as a
            // single choice. The sender's own IsSelect is left untouched.
            ActivityStatusItems.ForEach(x =>
            {
                if (x.Status != ((ActivityStatusModel)sender).Status)
                {
                    x.IsSelect = false;
                }

            });
        }

        /// <summary>
        /// 产品分线点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void ProdLineSelected(object sender, EventArgs args)
        {
            if (!(sender is ProductLineModel))
            {
                return;
            }
            ProductLineItems.ForEach(x =>
            {
                // Same single-choice rule as for statuses, matched by ProductLineId.
                if (x.ProductLineId != ((ProductLineModel)sender).ProductLineId)
                {
                    x.IsSelect = false;
                }

            });
        }

        /// <summary>
        /// 用之前的Query 设置条件, 方便反显
        /// </summary>
        public void SetWithLastQuery()
        {
            if (LastQuery == null)
            {
                return;
            }

            // Assigned through the properties so that StartTimeStr and EndTimeStr refresh along
            // with the dates.
            StartTime = LastQuery.BeginDate;
            EndTime = LastQuery.EndDate;
            IsGoToShop = LastQuery.IsToStore;

            // Every status and product line item is handed the query, so each can reflect the
            // earlier choice.
            ActivityStatusItems.ForEach(x =>
            {
                x.Query = LastQuery;
            });

            ProductLineItems.ForEach(x =>
            {
                x.Query = LastQuery;
            });


        }

        /// <summary>
        /// Clears only the panel. LastQuery keeps its values until GenerateQuery writes the panel
        /// into it.
        /// </summary>
        private void Reset()
        {
            ActivityStatusItems.ForEach(x =>
            {
                x.IsSelect = false;
            });

            ProductLineItems.ForEach(x =>
            {
                x.IsSelect = false;
            });

            StartTime = null;
            EndTime = null;
            IsGoToShop = null;
        }

        /// <summary>
        /// Requires LastQuery to be set, because it writes straight into that object instead of
        /// building a new one.
        /// </summary>
        public void GenerateQuery()
        {

            LastQuery.BeginDate = StartTime;
            LastQuery.EndDate = EndTime;
            LastQuery.IsToStore = IsGoToShop;
            var statusItem = ActivityStatusItems.FirstOrDefault(a => a.IsSelect);

            // The first selected status is cast to the enum. For example, the item built with Id 1
            // gives (ActivityCheckStatusEnum)1, and no selection gives null.
            LastQuery.ActivityCheckStatus = statusItem?.Status != null ? (ActivityCheckStatusEnum?)statusItem.Status : null;
            // Uses 0 when no product line is selected.
            LastQuery.ProdLineId = ProductLineItems.FirstOrDefault(p => p.IsSelect)?.ProductLineId ?? 0;
        }

        #endregion

        #region 指令

        public ICommand ResetCommand
        {
            get
            {
                return new Command(() =>
                {
                    Reset();
                });
            }
        }

        public ICommand QueryCommand
        {
            get
            {
                return new Command(() =>
                {
                    // Fills LastQuery before DoQuery so the callback sees the updated query.
                    GenerateQuery();
                    DoQuery?.Invoke();
                });
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return new Command(() =>
                {
                    DoCancel?.Invoke();
                });
            }
        }

        public ICommand GoToShopSwitchCommand
        {
            get
            {
                return new Command((args) =>
                {
                    // The command parameter goes through bool.Parse on its string form, which
                    // accepts "True" or "false" in any case. Other text throws FormatException,
                    // and a null parameter throws on ToString.
                    IsGoToShop = bool.Parse(args.ToString());
                });
            }
        }
        #endregion
    }
}
