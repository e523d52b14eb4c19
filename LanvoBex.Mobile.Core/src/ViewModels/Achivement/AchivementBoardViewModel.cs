/*
 * Turns the board screen's filters into a KanbanQueryModel and raises it through SearchRequested,
 * and a subscriber runs the actual search. The filters are employee types and a customer type
 * chosen in popup pages, a confirmed keyword, and a month-or-day date mode. Each popup's selection
 * handler stores the choice, closes the popup and calls RequestSearch, so picking a filter
 * searches at once. Date picking is handed off by raising DateFilterIsOpened. Each query fills
 * only one of DateMonth or DateDay.
 */
using LanvoBex.Mobile.Component.Widget.Calendar.Views;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Achievement;
using LanvoBex.Mobile.Core.Views.Customer;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Core.ViewModels.Achivement
{
    public class AchivementBoardViewModel : ViewModelBase
    {
        /// <summary>
        /// Raised by RequestSearch with the assembled query. This view model does not fetch
        /// anything itself.
        /// </summary>
        public event EventHandler<EventArg<KanbanQueryModel>> SearchRequested;

        /// <summary>
        /// Raised by PopupYearMonthFilterPageCommand instead of opening a picker here, so the
        /// subscriber decides how the date is chosen.
        /// </summary>
        public event EventHandler<EventArgs> DateFilterIsOpened;

        /// <summary>
        /// Both filter pages are built once in the constructor and reused on every opening, so each
        /// SelectionChanged handler is attached only once.
        /// </summary>
        private readonly EmployeeFilterPage _employeeFilterPage;
        private readonly CustomerFilterPage _customerFilterPage;
        private readonly PickMonthOrDatePopPage _yearMonthFilterPage;

        private DateTime _selectedDate = DateTime.Today;
        private ShowType _showType;
        private string _filterDateStr;
        private string _selectedCustomerType = string.Empty;
        private string _keyword = string.Empty;
        /// <summary>
        /// Copied from Keyword only by SearchCommand or CancelSearchCommand. Queries read this
        /// snapshot, so typing alone never changes results.
        /// </summary>
        private string _searchText;
        /// <summary>
        /// Built once from the token held when the view model is created. It changes only if
        /// KanbanUrl is assigned.
        /// </summary>
        private string _kanbanUrl =ApiConstants.KanbanUrl+"?token=Bearer%20"+PreferenceService.Token;
        public AchivementBoardViewModel()
        {
            _employeeFilterPage = new EmployeeFilterPage();
            // Going through the property also fills FilterDateStr in month form from today's date.
            ShowType = ShowType.Month;
            _employeeFilterPage.SelectionChanged += async (sender, args) =>
            {
                // SelectedEmployeeTypes is an auto-property without change notification, so the
                // display text is raised by hand.
                SelectedEmployeeTypes = args.Data.ToList();
                RaisePropertyChanged(nameof(EmployeeTypeDisplayText));
                await NavigationHelper.PopPopupAsync();
                RequestSearch();
            };

            _customerFilterPage = new CustomerFilterPage();
            _customerFilterPage.SelectionChanged += async (sender, args) =>
            {
                // A null selection becomes an empty string, meaning no customer type.
                SelectedCustomerType = args.Data?.Name ?? string.Empty;
                await NavigationHelper.PopPopupAsync();
                RequestSearch();
            };

            
        }

        /// <summary>
        /// With three types selected and the first named A, this returns "A +2". A null or empty
        /// selection shows the placeholder label.
        /// </summary>
        public string EmployeeTypeDisplayText
        {
            get
            {
                if (SelectedEmployeeTypes == null)
                {
                    return "职员类型";
                }

                switch (SelectedEmployeeTypes.Count)
                {
                    case 0:
                        return "职员类型";
                    case 1:
                        return SelectedEmployeeTypes[0].Name;
                    default:
                        return $"{SelectedEmployeeTypes[0].Name} +{SelectedEmployeeTypes.Count - 1}";
                }
            }
        }

        public List<EmployeeTypePickItemModel> SelectedEmployeeTypes { get; set; }

        public string SelectedCustomerType
        {
            get => _selectedCustomerType;
            set => SetProperty(ref _selectedCustomerType, value);
        }

        public string Keyword
        {
            get => _keyword;
            set => SetProperty(ref _keyword, value);
        }
        public string KanbanUrl
        {
            get => _kanbanUrl;
            set => SetProperty(ref _kanbanUrl, value);
        }
        public DateTime SelectedDate
        {
            get => _selectedDate;
            set => SetProperty(ref _selectedDate, value);
        }

        public ShowType ShowType
        {
            get => _showType;
            set
            {
                SetProperty(ref _showType, value);
                // FilterDateStr is recomputed from SelectedDate only when ShowType is assigned.
                FilterDateStr = ShowType == ShowType.Month
                    ? SelectedDate.ToString("月统计 yyyy-MM")
                    : SelectedDate.ToString("日统计 yyyy-MM-dd");
            }
        }

        public string FilterDateStr
        {
            get => _filterDateStr;
            set => SetProperty(ref _filterDateStr, value);
        }

        /// <summary>
        /// Each read of these command properties returns a new Command instance.
        /// </summary>
        public ICommand PopupEmployeeTypeFilterPageCommand => new Command(async () =>
        {
            await NavigationHelper.PushPopupAsync<EmployeeFilterPage>(_employeeFilterPage);
        });

        public ICommand PopupCustomerTypeFilterPageCommand => new Command(async () =>
        {
            await NavigationHelper.PushPopupAsync<CustomerFilterPage>(_customerFilterPage);
        });

        public ICommand PopupYearMonthFilterPageCommand => new Command(() =>
        {
            DateFilterIsOpened?.Invoke(this, EventArgs.Empty);
        });

        public ICommand SearchCommand => new Command(() =>
        {
            _searchText = Keyword;
            RequestSearch();
        });

        /// <summary>
        /// 返回取消
        /// </summary>
        public ICommand CancelSearchCommand => new Command(() =>
        {
            //取消搜索条件返回时和空时点击不刷新
            if (string.IsNullOrEmpty(_searchText))
            {
                return;
            }
            _searchText = Keyword;
            RequestSearch();
        });

        public void RequestSearch()
        {
            var queryModel = new KanbanQueryModel()
            {
                EmpNameOrDisName = _searchText,
            };
            // Holds the codes of the selected employee types. It is null when no selection was
            // ever made, and an empty list when the selection is empty.
            queryModel.EmpTypes= SelectedEmployeeTypes?.Select(t => t.Code)?.ToList() ?? null;//职位类型
            // Month mode sets only DateMonth (yyyy-MM) and day mode sets only DateDay
            // (yyyy-MM-dd), leaving the other field null.
            if (ShowType == ShowType.Month)
            {
                queryModel.DateMonth = SelectedDate.ToString("yyyy-MM");
            }
            else
            {
                queryModel.DateDay = SelectedDate.ToString("yyyy-MM-dd");
            }

            SearchRequested?.Invoke(this, new EventArg<KanbanQueryModel>(queryModel));
        }
    }

    /// <summary>
    /// The query payload sent with SearchRequested. EmpNameOrDisName carries the confirmed keyword
    /// snapshot.
    /// </summary>
    public class KanbanQueryModel
    {
        public string EmpNameOrDisName { get; set; }
        public List<string> EmpTypes { get; set; }

        public string DateMonth { get; set; }

        public string DateDay { get; set; }
    }
}
