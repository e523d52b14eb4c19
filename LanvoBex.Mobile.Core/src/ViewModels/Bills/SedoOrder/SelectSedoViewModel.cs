/*
 * Drives a paged, filterable list of sales orders that have remaining quantity, for the user to
 * pick from. The constructor sets a default date window, and Init stores the customer, business
 * line, bill subtypes and statuses before the first refresh. Each page load builds a
 * SedoOrderQueryCondition from those values, the date window and the search text, which SearchType
 * routes to one field. When no customer is set, the StartTime and EndTime setters cap the window
 * at three months; with a customer, either date may be left open.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Extensions.Service;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.PersonOrder;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder
{
    public class SelectSedoViewModel : BaseListPagingViewModel<SedoOrderItemDto>
    {
        private const string SEARCH_TYPE_PRODUCT = "type_product";
        private const string SEARCH_TYPE_CUSTOMER = "type_customer";
        private const string SEARCH_TYPE_BILL = "type_bill";
        private const string SEARCH_TYPE_CREATOR = "type_creator";
        /// <summary>
        /// The customer entry is marked selected in this list, but SearchType starts null, so until
        /// SearchCommand runs the search text goes to the product filter.
        /// </summary>
        public List<SearchType> SearchTypes { get; } = new List<SearchType>()
        {
            new SearchType { Type = SEARCH_TYPE_CUSTOMER, Name="客户名称",IsSelected = true},
            new SearchType { Type = SEARCH_TYPE_PRODUCT, Name ="产品名称/代码"},
            new SearchType { Type = SEARCH_TYPE_BILL, Name="订单号" },
            new SearchType { Type = SEARCH_TYPE_CREATOR, Name="制单人" }
        };
        private ISedoOrderService _sedoOrderService;
        public SelectSedoViewModel()
        {
            _sedoOrderService = this.GetService<ISedoOrderService>();
            ResetQuery();
        }

        private DateTime? _selectStartTime;
        private DateTime? _selectEndTime;
        private string _selectStartTimeStr;
        private string _selectEndTimeStr;

        public string StartTimeStr
        {
            get => _selectStartTimeStr;
            set => SetProperty(ref _selectStartTimeStr, value);
        }
        public string EndTimeStr
        {
            get => _selectEndTimeStr;
            set => SetProperty(ref _selectEndTimeStr, value);
        }
        public DateTime? StartTime
        {
            get => _selectStartTime;
            set
            {
                SetProperty(ref _selectStartTime, value);
                if (value.HasValue)
                {
                    // Without a customer, an end date that is missing, earlier than the new start
                    // or more than three months after it is moved to exactly three months after
                    // the start. That assignment runs the EndTime setter, which finds the start in
                    // range and stops.
                    if (CustomerId == null
                        && (!EndTime.HasValue || (EndTime < value) || (EndTime > value.Value.AddMonths(3))))
                    {
                        EndTime = value.Value.AddMonths(3);
                    }
                    StartTimeStr = value?.ToString("yyyy/MM/dd");
                }
                else
                {
                    StartTimeStr = "";
                }
            }
        }
        public DateTime? EndTime
        {
            get => _selectEndTime;
            set
            {
                SetProperty(ref _selectEndTime, value);
                if (value.HasValue)
                {
                    // This mirrors the StartTime rule: without a customer, a start that is
                    // missing, after the new end or more than three months before it becomes the
                    // end minus three months.
                    if (CustomerId == null
                        && (!StartTime.HasValue || (StartTime > value) || (StartTime < value.Value.AddMonths(-3))))
                    {
                        StartTime = value.Value.AddMonths(-3);
                    }
                    EndTimeStr = value?.ToString("yyyy/MM/dd");
                }
                else
                {
                    EndTimeStr = "";
                }
            }
        }
        public string SearchType { get; set; }
        public string SearchText { get; set; }

        private bool _isFilterOpen;
        public bool IsFilterOpen
        {
            get => _isFilterOpen;
            set => SetProperty(ref _isFilterOpen, value);
        }

        public ICommand SearchCommand => new Command<SearchArg>(arg =>
        {
            // A null argument or type leaves SearchType null, which the query treats like the
            // product search.
            SearchType = arg?.SearchType?.Type;
            RefreshCommand?.Execute(null);
        });
        public ICommand ResetQueryCommand => new Command(ResetQuery);
        public ICommand CommitQueryCommand => new Command(() =>
        {
            // Refreshes with the filter values as they currently stand, then closes the filter
            // panel.
            RefreshAsync();
            IsFilterOpen = false;
        });
        public long? CustomerId { get; private set; }
        public BusinessLineEnum BusinessLine { get; private set; }
        private SedoStatus[] Status { get; set; }
        private SedoBillTypeSubId[] BillTypeSubId { get; set; }
        private void ResetQuery()
        {
            // When called from the constructor, CustomerId is still null, so the first window ends
            // seven days after today and starts three months before that. With a customer set,
            // both dates are cleared so the query has no date bounds.
            if (CustomerId == null)
            {
                EndTime = DateTime.Today.AddDays(7);
                // The EndTime setter has already filled StartTime with this three-months-earlier
                // value, so this assignment re-applies it.
                StartTime = EndTime.Value.AddMonths(-3);
            }
            else
            {
                StartTime = null;
                EndTime = null;
            }
        }
        public void Init(long? customerId, BusinessLineEnum businessLine, SedoBillTypeSubId[] billTypeSubId, SedoStatus[] status)
        {
            CustomerId = customerId;
            BusinessLine = businessLine;
            BillTypeSubId = billTypeSubId;
            Status = status;
            // Init does not call ResetQuery, so the window set in the constructor stays in place
            // for this first refresh even when a customer is given.
            RefreshAsync();
        }
        protected override Task<List<SedoOrderItemDto>> LoadDataAsync(int pageNumber, System.Threading.CancellationToken cancellationToken = default)
        {
            return _sedoOrderService.GetListFromRemoteAsync(SedoOrderQueryCondition,
                new QueryPageParams(pageNumber, PageSize), cancellationToken);
        }
        private SedoOrderQueryCondition SedoOrderQueryCondition
        {
            get
            {
                // CustIds stays null when CustomerId is null, zero or below, so no customer filter
                // is sent. The business line always goes as a single id, and HasRemainQty is set
                // on every query built here.
                var condition = new SedoOrderQueryCondition
                {
                    CustIds = CustomerId != null && CustomerId > 0 ? new List<long>() { (long)CustomerId } : null,
                    BusinessLineIds = new List<long>() { (long)BusinessLine },
                    StatusIds = Status?.Select(state => (long)state).ToList(),
                    BillTypeSubIds = BillTypeSubId?.Select(type => (long)type).ToList(),
                    DoBillDateFrom = StartTime,
                    DoBillDateTo = EndTime,
                    HasRemainQty = true
                };
                // An unrecognised SearchType matches no case, so the search text is sent in no
                // field at all.
                switch (SearchType)
                {
                    case SEARCH_TYPE_PRODUCT:
                    case null:
                        condition.ProductNameOrCode = SearchText;
                        break;
                    case SEARCH_TYPE_CUSTOMER:
                        condition.CustCodeOrName = SearchText;
                        break;
                    case SEARCH_TYPE_BILL:
                        condition.BillNO = SearchText;
                        break;
                    case SEARCH_TYPE_CREATOR:
                        condition.CreateUserName = SearchText;
                        break;
                }
                return condition;
            }
        }
    }
}
