/*
 * Drives a salary detail page with three parts: a monthly summary for the chosen income type, a
 * row of sub-type chips, and a paged list of salary records grouped by day. Summaries for the
 * selected month are fetched into _summarys, keyed by SalaryType. ChangeSummarysWithType reads
 * that cache to fill SmallModels, SummaryAmount and SummaryInfoText. The list loads through the
 * paging base class: LoadDataAsync builds each query from SelectDate, ShowType, SalaryType and
 * SmallSalaryType, and Convertor turns each page into day groups. StartQueryAsync and
 * StartChangeSalaryType set those filters first and then reload, so a refresh always queries with
 * the new values.
 */
using LanvoBex.Mobile.Component.Widget.Calendar.Views;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Salary;
using LanvoBex.Mobile.Data.Request.Salary;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using LanvoBex.Mobile.Data.Models.System;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Extensions;

namespace LanvoBex.Mobile.Core.ViewModels.Salary
{
    /// <summary>
    /// Raw pages arrive as SalaryDetailItemDto lists, and the paging base shows them as
    /// SalaryItemGroupModel items, one per calendar day.
    /// </summary>
    public class SalaryDetailViewModel : BaseListPagingViewModel<SalaryDetailItemDto, SalaryItemGroupModel>
    {
        /// <summary>
        /// 上面收入信息、汇总
        /// </summary>
        public ObservableRangeCollection<SalarySmallModel> SmallModels { get; } = new ObservableRangeCollection<SalarySmallModel>();

        /// <summary>
        /// 选择的日期
        /// </summary>
        public DateTime SelectDate { get; private set; } = DateTime.Today;

        /// <summary>
        /// 日统计 月统计
        /// </summary>
        public ShowType ShowType { get; private set; } = ShowType.Month;

        private double _summaryAmount;
        public double SummaryAmount
        {
            get => _summaryAmount;
            set
            {
                // SummaryAmountStr is computed from this value, so its change is raised here by
                // hand.
                SetProperty(ref _summaryAmount, value);
                RaisePropertyChanged(nameof(SummaryAmountStr));
            }
        }

        /// <summary>
        /// For example, 1234.5 becomes "￥1234.50" and 0 becomes "￥0.00".
        /// </summary>
        public string SummaryAmountStr => SummaryAmount.ToString("￥#0.00");

        private string? _summaryInfoText;
        public string? SummaryInfoText
        {
            get => _summaryInfoText;
            set
            {
                SetProperty(ref _summaryInfoText, value);
            }
        }
        private string? _salaryTypeName;
        public string? SalaryTypeName
        {
            get => _salaryTypeName;
            set => SetProperty(ref _salaryTypeName, value);
        }

        private SalaryType _salaryType;
        public SalaryType SalaryType
        {
            get => _salaryType;
            private set => SetProperty(ref _salaryType, value);
        }
        /// <summary>
        /// Null means no sub-type filter. Any other value is sent as RuleSmallType by LoadDataAsync
        /// and is set by tapping a chip.
        /// </summary>
        private int? SmallSalaryType { get; set; }

        /// <summary>
        /// Month mode shows year/month and date mode shows year/month/day. The value is computed,
        /// so StartQueryAsync raises its change explicitly.
        /// </summary>
        public string ShowTypeStr => ShowType == ShowType.Month ? $"月统计{SelectDate:yyyy/MM}" : $"日统计{SelectDate:yyyy/MM/dd}";


        /// <summary>
        /// Replaced as a whole after each successful summary query. Lookups go through ContainsKey,
        /// so a rule type with no data falls into the zero-amount branch of ChangeSummarysWithType.
        /// </summary>
        private Dictionary<SalaryType, SalarySummaryModel> _summarys = new Dictionary<SalaryType, SalarySummaryModel>();

        private readonly ISalaryService _salaryService;
        public SalaryDetailViewModel()
        {
            // SalaryType must be ALL before the first load, because both the summary selection and
            // LoadDataAsync read it.
            SalaryType = SalaryType.ALL;
            _salaryService = GetService<ISalaryService>();
            SalaryTypeName = "收入类型 全部";
            // Neither load is awaited: QuerySummaryInfoAsync is async void and RefreshAsync's task
            // is dropped. The summary and the first page therefore load side by side.
            QuerySummaryInfoAsync();
            RefreshAsync();
        }

        public ICommand SummarySmallTypeCommand
        {
            get
            {
                // Each read of the property builds a new Command. The handler keeps exactly one
                // chip selected, makes that chip's SmallType the list filter and its Amount the
                // headline, then reloads the list.
                return new Command<SalarySmallModel>((model) =>
                {
                    // Tapping the chip that is already selected does nothing, so it does not
                    // trigger a reload.
                    if (model.IsSelected)
                    {
                        return;
                    }
                    model.IsSelected = true;
                    foreach (var item in SmallModels)
                    {
                        if (item != model && item.IsSelected)
                        {
                            item.IsSelected = false;
                        }
                    }
                    SmallSalaryType = model.SmallType;
                    SummaryAmount = model.Amount;
                    RefreshAsync();
                });
            }
        }
        /// <summary>
        /// Pages are grouped by date, and a page can begin on the date the previous page ended on.
        /// Example: page 1 ends with a 05/03 group and page 2 starts with 05/03 items; those items
        /// and their amount are merged into the existing group instead of showing a second 05/03
        /// header. Page 1 (a refresh) replaces the list, so it is never merged into the old one.
        /// </summary>
        protected override Func<List<SalaryDetailItemDto>, Task<List<SalaryItemGroupModel>>> Convertor => async (result) =>
        {
            // Items are grouped before merging, so models[0] is the earliest day in this page.
            var models = ConvertDtoToGroup(result);
            // Merging is only done for later pages and only when this page produced groups.
            if (models.Count > 0 && PageNumber > 1)
            {
                if (ItemsSource.Count > 0)
                {
                    if (ItemsSource[ItemsSource.Count - 1].Date.Date == models[0].Date.Date)
                    {
                        ItemsSource[ItemsSource.Count - 1].AddRange(models[0], System.Collections.Specialized.NotifyCollectionChangedAction.Add);
                        ItemsSource[ItemsSource.Count - 1].AmountMoney += models[0].AmountMoney;
                        models.RemoveAt(0);
                    }
                }
                if (!models.Any())
                {
                    // When the whole page merged into the last existing group, no new group comes
                    // back, so the next page is requested at once.
                    await LoadMoreInnerAsync(true);
                }
            }
            return models;
        };

        private async void QuerySummaryInfoAsync()
        {
            try
            {
                // The summary is always asked for by month, using the first day of SelectDate's
                // month, even in date mode.
                var time = new DateTime(SelectDate.Year, SelectDate.Month, 1);
                var dicts = await _salaryService.QuerySalarySummaryAsync(new SalarySummaryQueryCondition
                {
                    YearMonth = time
                }).ContinueWith((task) =>
                {
                    // If the service task faulted, task.Result throws inside this continuation.
                    // The await then rethrows and the catch below shows a toast.
                    return ConvertSummaryListToModels(task.Result);
                });
                _summarys = dicts;
                // Re-applies the current type to the new data, which resets the chips and the
                // headline.
                ChangeSummarysWithType(SalaryType);
            }
            catch (Exception ex)
            {
                DialogService.Toast($"获取汇总失败：{GetMessageForHttpException(ex)}", ToastPosition.Top);
            }
        }
        /// <summary>
        /// Builds the SalaryType→summary map. A null DTO gives an empty map, which
        /// ChangeSummarysWithType shows as amount 0 with empty info.
        /// </summary>
        private Dictionary<SalaryType, SalarySummaryModel> ConvertSummaryListToModels(SalarySummaryDto summaryDtos)
        {
            var dicts = new Dictionary<SalaryType, SalarySummaryModel>();
            if (summaryDtos == null)
            {
                return dicts;
            }
            // The ALL entry uses the server total SumMoney, not a sum of the detail list.
            dicts.Add(SalaryType.ALL, ConvetAllSmallToAllSummary(summaryDtos));
            if (summaryDtos.WageLogDetlSumRetDtoList == null)
            {
                return dicts;
            }
            // Detail rows are grouped by RuleType, and each group becomes one summary.
            foreach (var model in summaryDtos.WageLogDetlSumRetDtoList.GroupBy(summaryDto => summaryDto.RuleType).Select(group =>
            {
                return ConvertSmallToSummary(group);
            }))
            {
                // The indexer is used instead of Add, so a group keyed ALL replaces the entry
                // above rather than throwing on a duplicate key.
                dicts[model.SalaryType] = model;
            }

            return dicts;
        }
        private void ChangeSummarysWithType(SalaryType salaryType)
        {
            // Clearing the filter first means a type without chips loads unfiltered by sub-type.
            SmallSalaryType = default;
            SmallModels.Clear();

            if (_summarys.ContainsKey(salaryType))
            {
                var model = _summarys[salaryType];
                if (model != null)
                {
                    if (model.SmallModel != null && model.SmallModel.Count > 0)
                    {
                        SmallModels.AddRange(model.SmallModel, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
                        // Chip objects live in the cached summary and may still be flagged from an
                        // earlier visit. The command returns early for a selected chip, so the
                        // flag is cleared to make sure it runs.
                        SmallModels[0].IsSelected = false;
                        // Running the command selects the first chip, sets its amount as the
                        // headline, and refreshes.
                        SummarySmallTypeCommand.Execute(SmallModels[0]);
                        SmallSalaryType = SmallModels[0].SmallType;
                    }
                    else
                    {
                        // A type without chips (ALL, or BASIC, whose items become Info text) shows
                        // its group total.
                        SummaryAmount = model.Amount;
                    }
                    SummaryInfoText = model.Info;
                }
            }
            else
            {
                SummaryAmount = default;
                SummaryInfoText = "";
            }
            // SmallSalaryType is only non-null here when chips were added.
            if (SmallSalaryType != default)
            {
                RefreshAsync();
            }
        }
        /// <summary>
        /// The ALL summary never has chips, and its Info is the fixed month label.
        /// </summary>
        private SalarySummaryModel ConvetAllSmallToAllSummary(SalarySummaryDto summaryDtos)
        {
            var model = new SalarySummaryModel
            {
                Info = $"本月薪资收入",
                SalaryType = SalaryType.ALL
            };
            if (summaryDtos == null)
            {
                return model;
            }
            model.Amount = summaryDtos.SumMoney;
            return model;
        }
        /// <summary>
        /// Sums every item of one rule type. BASIC items become comma-joined text in Info and
        /// produce no chips. Every other type produces one chip per item and leaves Info empty.
        /// </summary>
        private SalarySummaryModel ConvertSmallToSummary(IGrouping<SalaryType, SalarySummaryItem> group)
        {
            var model = new SalarySummaryModel();
            double amount = 0.0d;
            var smallModels = new List<SalarySmallModel>();
            StringBuilder stringBuilder = new StringBuilder("");
            foreach (var item in group)
            {
                amount += item.Amount;
                if (group.Key == SalaryType.BASIC)
                {
                    if (item.RuleSmallType == 2)
                    {
                        // "#0.#" keeps at most one decimal: 22 gives "22" and 21.5 gives "21.5". A
                        // null Count leaves the number blank.
                        stringBuilder.Append($"考勤天数：已出勤{item.Count?.ToString("#0.#")}天").Append(",");
                    }
                    else if (item.RuleSmallType == 1)
                    {
                        stringBuilder.Append("固定工资").Append(",");
                    }
                    else if (item.RuleSmallType == 3)
                    {
                        stringBuilder.Append($"拜访家数：已拜访{item.Count?.ToString("#0.#")}家").Append(",");
                    }

                }
                else
                {
                    smallModels.Add(new SalarySmallModel
                    {
                        Amount = item.Amount,
                        SmallType = item.RuleSmallType,
                        SmallTypeName = item.RuleSmallTypeName,
                    });
                }
            }
            if (smallModels.Count > 0)
            {
                // Marks the last chip so the view can treat the row's end differently.
                smallModels[smallModels.Count - 1].IsLast = true;
            }
            var info = stringBuilder.ToString();
            if (info.Length > 0)
            {
                // Drops the trailing comma. For example, "固定工资,已出勤…天," becomes "固定工资,已出勤…天".
                info = info.Substring(0, info.Length - 1);
            }
            model.Amount = amount;
            model.Info = info;
            model.SalaryType = group.Key;
            model.SmallModel = smallModels;
            return model;
        }
        protected override async Task<List<SalaryDetailItemDto>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = new CancellationToken())
        {
            // Month mode sends only YearMonth (first of month) and date mode sends only
            // StatisticDate. ALL sends no RuleType, and a null SmallSalaryType sends no sub-type.
            // Only the page's Items are returned.
            return await _salaryService.QuerySalaryDetailListAsync(new SalaryDetailQueryCondition
            {
                YearMonth = ShowType == ShowType.Month ? new DateTime(SelectDate.Year, SelectDate.Month, 1) : default(DateTime?),
                StatisticDate = ShowType == ShowType.Date ? SelectDate : default(DateTime?),
                RuleType = SalaryType != SalaryType.ALL ? SalaryType : default(SalaryType?),
                RuleSmallType = SmallSalaryType,
                EmpId = EmployeeId
            }, new QueryPageParams
            {
                PageNum = pageNumber,
                PageSize = PageSize,
            }).ContinueWith((task) =>
            {
                return task.Result.Items;
            });
        }
        private List<SalaryItemGroupModel> ConvertDtoToGroup(IEnumerable<SalaryDetailItemDto> itemDtos)
        {
            var groups = new List<SalaryItemGroupModel>();
            if (itemDtos == null)
            {
                return groups;
            }
            // Groups by the calendar day of StatisticDate. GroupBy keeps the order in which each
            // day first appears, so the server's order is kept.
            foreach (var itemGroups in itemDtos.GroupBy(item => item.StatisticDate.Date))
            {
                var amountMoney = 0.0d;
                var group = new SalaryItemGroupModel { Date = itemGroups.Key };
                group.AddRange(itemGroups.Select(item =>
                {
                    var model = new SalaryDetailItemModel(item.RuleType, item.RuleSmallType)
                    {
                        SalaryTypeName = item.RuleTypeName,
                        LogStatusName = item.LogStatus == 2 ? item.LogStatusName : !item.IsValid ? "已作废" : null,
                        LogStatus = item.LogStatus,
                        IsValid = item.IsValid,
                        SalaryDesc = $"{item.RuleSmallTypeName} {item.WageSmallTypeDesc}",
                        Time = item.CreateTime,
                        Amount = item.Amount,
                    };
                    amountMoney += item.Amount;
                    return model;
                }), System.Collections.Specialized.NotifyCollectionChangedAction.Add);
                group.AmountMoney = amountMoney;
                groups.Add(group);
            }
            return groups;
        }
        /// <summary>
        /// Sets the date and mode, then reloads the list.
        /// </summary>
        public void StartQueryAsync(DateTime selectDate, ShowType showType)
        {
            SelectDate = selectDate;
            ShowType = showType;
            RaisePropertyChanged(nameof(ShowTypeStr));
            // The summary is only re-queried in month mode. Date mode keeps the summary of the
            // month already loaded.
            if (showType == ShowType.Month)
            {
                QuerySummaryInfoAsync();
            }
            RefreshAsync();
        }
        /// <summary>
        /// Switching the income type uses the cached summaries and does not query them again.
        /// </summary>
        public void StartChangeSalaryType(SalaryType salaryType, string typeName)
        {
            SalaryType = salaryType;
            SalaryTypeName = $"收入类型 {typeName}";
            ChangeSummarysWithType(salaryType);
            RefreshAsync();
        }
    }
    /// <summary>
    /// Holds one rule type's summary: its total, info text and chips.
    /// </summary>
    public class SalarySummaryModel
    {
        public double Amount { get; set; }

        public double Count { get; set; }

        public SalaryType SalaryType { get; set; }


        public string? Info { get; set; }
        public List<SalarySmallModel>? SmallModel { get; set; }
    }

    /// <summary>
    /// Represents one selectable sub-type chip. Only IsSelected raises change notifications.
    /// </summary>
    public class SalarySmallModel : NotificationObject
    {
        public int SmallType { get; set; }
        public string? SmallTypeName { get; set; }

        public bool IsLast { get; set; }

        private bool _isSelected;
        private double _amount;
        public double Amount
        {
            get => _amount;
            // Setting Amount also fills AmoutStr; for example, 1200 gives "￥1200.00".
            set
            {
                _amount = value;
                AmoutStr = string.Format("￥{0:#0.00}", value);
            }
        }
        public string? AmoutStr { get; set; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
    }

    /// <summary>
    /// Holds one day's records, plus the header strings for that day.
    /// </summary>
    public class SalaryItemGroupModel : ObservableRangeCollection<SalaryDetailItemModel>
    {
        private DateTime _date;
        private double _amoutMoney;
        public double AmountMoney
        {
            get => _amoutMoney;
            // Refreshes AmountMoneyStr without a currency sign; for example, 350.5 gives "350.50".
            // The += in Convertor goes through this setter too.
            set
            {
                _amoutMoney = value;
                AmountMoneyStr = value.ToString("#0.00");
            }
        }

        public DateTime Date
        {
            get => _date;
            set
            {
                _date = value;
                // Fills the header text using the "yyyy年MM月dd日" pattern.
                DateStr = value.ToString("yyyy年MM月dd日");
            }
        }
        public string? DateStr { get; set; }

        public string? AmountMoneyStr { get; set; }
    }
    /// <summary>
    /// Represents one display row. Amount and Time are write-only and exist only to produce
    /// AmountStr and TimeStr.
    /// </summary>
    public class SalaryDetailItemModel
    {
        public SalaryDetailItemModel(SalaryType salaryType, int smallType)
        {
            SalaryType = salaryType;
            SmallType = smallType;
        }
        public SalaryType SalaryType { get; }
        public int SmallType { get; }

        public string? SalaryDesc { get; set; }

        public string? SalaryTypeName { get; set; }
        public string? LogStatusName { get; set; }
        public int LogStatus { get; set; }

        public bool IsValid { get; set; }
        public double Amount
        {
            set
            {
                // Sign and absolute value are formatted separately: 50 gives "+￥50.00", -12.3
                // gives "-￥12.30", and 0 gives "￥0.00".
                var str = value > 0 ? "+" : value < 0 ? "-" : "";
                AmountStr = str + "￥" + Math.Abs(value).ToString("#0.00");
            }
        }
        public DateTime Time
        {
            set
            {
                // Shows month/day and a 24-hour time with no year.
                TimeStr = value.ToString("MM/dd HH:mm:ss");
            }
        }
        public string? TimeStr { get; private set; }

        public string? AmountStr { get; private set; }

        private void SetDesc(SalaryType salaryType, int smallType)
        {
            switch (salaryType)
            {
                case SalaryType.BASIC:
                    break;
                case SalaryType.COMMISSION:
                    break;
                case SalaryType.BONUS:
                    break;
            }
        }
        private void SetDescWithBasicType(BasicSalaryType basicSalaryType)
        {

        }

        private void SetDescWithAchivementType(AchivementSalaryType achivementSalaryType)
        {

        }

        private void SetDescWithRewardType(RewardSalaryType rewardSalaryType)
        {

        }
    }
}
