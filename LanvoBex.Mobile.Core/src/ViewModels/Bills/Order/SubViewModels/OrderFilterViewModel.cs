/*
 * Holds the state of a sale-order filter and turns it into a SaleOrderQueryCondition. The filter
 * has four groups of option view models: status, source system, bill sub-type and business line.
 * Each option maps one id onto a list inside the shared condition LastQuery. Binding an option to
 * the condition derives its selection from that list, and UpdateQuery writes the selection back by
 * adding or removing the id. The constructor builds the options, binds them and then clears every
 * selection and both dates. QueryCommand copies the dates and each option's selection into
 * LastQuery before calling DoQuery, so the callback sees the finished condition.
 */
using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Request.Bills.Order;
using LanvoBex.Mobile.Data.Enums;
using System.Windows.Input;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.Order.SubViewModels
{
    /// <summary>
    /// Options hold a reference to the LastQuery object itself, so GenerateQuery edits that
    /// instance in place, and assigning a new LastQuery rebinds every option to the new object.
    /// </summary>
    public class OrderFilterViewModel : ViewModelBase
    {
        // 业务线列表

        public ObservableRangeCollection<OrderFilterOptionViewModel> BusinessLineParam { get; } = new ObservableRangeCollection<OrderFilterOptionViewModel>();

        /// <summary>
        /// Order matters here. CreateParams must run first because SetWithLastQuery and Reset walk
        /// the option collections. SetWithLastQuery binds each option to the condition made by the
        /// field initializer. Reset then clears every selection and both dates, so the filter
        /// starts empty while the options still point at LastQuery.
        /// </summary>
        public OrderFilterViewModel(long? customerId)
        {
            CustomerId = customerId;
            CreateParams();
            SetWithLastQuery();
            Reset();
        }

        public long? CustomerId { get; set; }    //当前选择门店

        private ObservableRangeCollection<OrderFilterOptionViewModel> _statusParam;
        /// <summary>
        /// CreateParams replaces this collection as a whole; Params reads the property on each
        /// walk, so a replacement collection is what Reset, SetWithLastQuery and GenerateQuery see.
        /// </summary>
        public ObservableRangeCollection<OrderFilterOptionViewModel> OrderStateParam
        {
            get { return _statusParam; }
            set { SetProperty(ref _statusParam, value); }
        }

        private ObservableRangeCollection<OrderFilterOptionViewModel> _sourceParam;
        public ObservableRangeCollection<OrderFilterOptionViewModel> OrderSourceParam
        {
            get { return _sourceParam; }
            set { SetProperty(ref _sourceParam, value); }
        }

        private ObservableRangeCollection<OrderFilterOptionViewModel> _billTypeParam;
        public ObservableRangeCollection<OrderFilterOptionViewModel> BillTypeParam
        {
            get { return _billTypeParam; }
            set { SetProperty(ref _billTypeParam, value); }
        }

        private string _selectStartTimeStr;
        /// <summary>
        /// Display text kept in step by the StartTime setter; setting it directly changes neither
        /// StartTime nor the query.
        /// </summary>
        public string StartTimeStr
        {
            get { return _selectStartTimeStr; }
            set { SetProperty(ref _selectStartTimeStr, value); }
        }

        private string _selectEndTimeStr;
        public string EndTimeStr
        {
            get { return _selectEndTimeStr; }
            set { SetProperty(ref _selectEndTimeStr, value); }
        }

        private DateTime? _selectStartTime;
        public DateTime? StartTime
        {
            get { return _selectStartTime; }
            set
            {
                SetProperty(ref _selectStartTime, value);
                // The / in the pattern becomes the current culture's date separator, so the text
                // follows the device culture; clearing the date yields an empty string rather than
                // null.
                if (value.HasValue)
                {
                    StartTimeStr = value?.ToString("yyyy/MM/dd");
                }
                else
                {
                    StartTimeStr = "";
                }
            }
        }

        private DateTime? _selectEndTime;
        public DateTime? EndTime
        {
            get { return _selectEndTime; }
            set
            {
                SetProperty(ref _selectEndTime, value);
                // Mirrors StartTime: EndTimeStr gets the same year/month/day text, or an empty
                // string when the date is cleared.
                if (value.HasValue)
                {
                    EndTimeStr = value?.ToString("yyyy/MM/dd");
                }
                else
                {
                    EndTimeStr = "";
                }
            }
        }

        /// <summary>
        /// Created by the field initializer, so it is non-null when the constructor binds the
        /// options; GenerateQuery mutates this one instance instead of building a new condition.
        /// </summary>
        private SaleOrderQueryCondition _lastQuery = new SaleOrderQueryCondition();
        public SaleOrderQueryCondition LastQuery
        {
            get { return _lastQuery; }
            set
            {
                _lastQuery = value;
                // Rebinding after the assignment reloads both dates and recomputes every option's
                // selection from the new condition; a null value leaves options and dates as they
                // were because SetWithLastQuery returns early.
                SetWithLastQuery();
            }
        }
        /// <summary>
        /// Invoked by QueryCommand only after GenerateQuery has written the filter into LastQuery.
        /// </summary>
        public Action DoQuery { get; set; }
        public Action DoCancel { get; set; }   //取消查询操作
        public bool IsSubsidiaryCustomer { get; set; }   //是否分公司客户

        public ICommand ResetCommand
        {
            get
            {
                // Each read of ResetCommand builds a new Command; it clears only the filter's own
                // state and leaves LastQuery as it is until the next query.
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
                    // GenerateQuery runs first so that DoQuery reads the updated LastQuery.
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
                    // Cancelling leaves both LastQuery and the current selections unchanged.
                    DoCancel?.Invoke();
                });
            }
        }

        /// <summary>
        /// Lazy iterator over the four option groups in a fixed order; each foreach reads the
        /// collection properties at that moment, so replaced collections are picked up.
        /// </summary>
        private IEnumerable<ObservableRangeCollection<OrderFilterOptionViewModel>> Params
        {
            get
            {
                yield return OrderStateParam;
                yield return OrderSourceParam;
                yield return BillTypeParam;
                yield return BusinessLineParam;
            }
        }

        /// <summary>
        /// The two numbers after each option's text are its row and column, so the status options
        /// form two rows of three and the other groups one row of two. Each option keeps its enum
        /// value as the integer id that later goes into the query lists.
        /// </summary>
        private void CreateParams()
        {
            OrderStateParam = new ObservableRangeCollection<OrderFilterOptionViewModel>
                {
                    new OrderStatusButtonModel("新建",0,0,BillStatusEnum.Created),
                    new OrderStatusButtonModel("审核",0,1,BillStatusEnum.Audited),
                    new OrderStatusButtonModel("执行中",0,2,BillStatusEnum.Running),
                    new OrderStatusButtonModel("作废",1,0,BillStatusEnum.Deleted),
                    new OrderStatusButtonModel("手动关闭",1,1,BillStatusEnum.Stopped),
                    new OrderStatusButtonModel("自动关闭",1,2,BillStatusEnum.Closed),
                };

            OrderSourceParam = new ObservableRangeCollection<OrderFilterOptionViewModel>
                {
                    new OrderSysSourceModel(Resource.OrderKDSX,0,0,SourceSysTypeEnum.GARTEDOR),
                    new OrderSysSourceModel(Resource.OrderKdsxMobile,0,1,SourceSysTypeEnum.Mobile),
                };

            BillTypeParam = new ObservableRangeCollection<OrderFilterOptionViewModel>
                {
                    new OrderBillTypeModel(Resource.SalesOrderBillTypeSub_Normal,0,0,SalesOrderBillTypeSubIdEnum.SalesOrder),
                    new OrderBillTypeModel(Resource.SalesOrderBillTypeSub_Return,0,1,SalesOrderBillTypeSubIdEnum.ReturnOrder)
                };

            // BusinessLineParam is a get-only collection created once, so its options are added to
            // it rather than assigned as a new collection like the other three groups.
            BusinessLineParam.Add(new OrderBusinessLineModel("餐饮事业部", 0, 0, (long)BusinessLineEnum.Fb));
            BusinessLineParam.Add(new OrderBusinessLineModel("消费品事业部", 0, 1, (long)BusinessLineEnum.Cp));

        }

        /// <summary>
        /// The date setters also refresh the display strings. Assigning OrderQuery makes each
        /// option call CheckSelect, which marks it selected when its id is already in the matching
        /// list of the condition.
        /// </summary>
        public void SetWithLastQuery()//使用上次查询条件进行过滤条件的设置
        {
            if (LastQuery == null)
            {
                return;
            }

            StartTime = LastQuery.DoBillDateFrom;
            EndTime = LastQuery.DoBillDateTo;

            foreach (var @params in Params)
            {
                foreach (var item in @params)
                {
                    item.OrderQuery = LastQuery;
                }
            }
        }

        /// <summary>
        /// Clears only the filter state. Ids already stored in LastQuery stay there until
        /// GenerateQuery removes those of unselected options.
        /// </summary>
        private void Reset()
        {
            foreach (var @params in Params)
            {
                foreach (var item in @params)
                {
                    item.IsSelect = false;
                }
            }

            EndTime = null;
            StartTime = null;
        }

        /// <summary>
        /// Example: with Audited and Deleted selected and StatusIds null, Audited creates the list
        /// and adds its id, then Deleted adds its own. A deselected option removes its id, and an
        /// id already present is not added a second time.
        /// </summary>
        public void GenerateQuery()
        {
            LastQuery.DoBillDateFrom = StartTime;
            LastQuery.DoBillDateTo = EndTime;

            foreach (var @params in Params)
            {
                foreach (var item in @params)
                {
                    item.UpdateQuery();
                }
            }
        }
    }

    /// <summary>
    /// Base for one toggleable filter option. OrderQuery is the condition it reads and writes, and
    /// each subclass decides which list in that condition holds its id.
    /// </summary>
    public abstract class OrderFilterOptionViewModel : ViewModelBase
    {

        public string Text { get; set; }
        private int _row;
        public int Row
        {
            get { return _row; }
            set { SetProperty(ref _row, value); }
        }

        private int _column;
        public int Column
        {

            get { return _column; }
            set { SetProperty(ref _column, value); }
        }

        public bool _isSelect;
        protected SaleOrderQueryCondition _orderQuery;

        public SaleOrderQueryCondition OrderQuery
        {
            get { return _orderQuery; }
            set
            {
                _orderQuery = value;
                // Assigning a condition immediately recomputes IsSelect from it, so the option
                // reflects what the condition already contains.
                CheckSelect();
            }
        }

        public bool IsSelect
        {
            get => _isSelect;
            set { SetProperty(ref _isSelect, value); }
        }

        public ICommand ClickCommand => new Command(() =>
                                        {
                                            // Toggles only the local flag; the query itself
                                            // changes when UpdateQuery runs.
                                            IsSelect = !IsSelect;
                                        });

        public OrderFilterOptionViewModel(string text, int row, int column)
        {
            Text = text;
            Row = row;
            Column = column;
        }

        /// <summary>
        /// Sets IsSelect from whether this option's id is in its list of OrderQuery; false when the
        /// condition or the list is null.
        /// </summary>
        public abstract void CheckSelect();

        /// <summary>
        /// Adds the id when selected, creating the list if null and skipping duplicates, or removes
        /// it when not selected; does nothing without a condition.
        /// </summary>
        public abstract void UpdateQuery();
    }

    public class OrderStatusButtonModel : OrderFilterOptionViewModel
    {

        /// <summary>
        /// Integer value of the BillStatusEnum member, widened to long when compared with or added
        /// to StatusIds.
        /// </summary>
        private readonly int status;

        public OrderStatusButtonModel(string text, int row, int column, BillStatusEnum orderStatus) : base(text, row, column)
        {
            status = (int)orderStatus;
        }

        public override void CheckSelect()
        {
            IsSelect = CheckIsExistsStatusId();
        }

        public override void UpdateQuery()
        {
            if (OrderQuery == null)
            {
                return;
            }

            if (IsSelect)
            {
                // The membership check keeps the id from being added twice when the condition
                // already contained it.
                if (!CheckIsExistsStatusId())
                {
                    OrderQuery.StatusIds ??= new List<long>();
                    OrderQuery.StatusIds.Add(status);
                }
            }
            else
            {
                // List Remove drops one occurrence and does nothing when the id or the list is
                // absent.
                OrderQuery?.StatusIds?.Remove(status);
            }
        }

        private bool CheckIsExistsStatusId()
        {
            if (OrderQuery?.StatusIds == null)
            {
                return false;
            }

            return OrderQuery.StatusIds.Contains(status);
        }
    }

    public class OrderSysSourceModel : OrderFilterOptionViewModel
    {

        /// <summary>
        /// Source id from SourceSysTypeEnum, kept in SourceSysTypeIds under the same add and remove
        /// rules as the status option.
        /// </summary>
        private readonly int source;

        public OrderSysSourceModel(string text, int row, int column, SourceSysTypeEnum orderSource) : base(text, row, column)
        {
            source = (int)orderSource;
        }

        public override void CheckSelect()
        {
            IsSelect = CheckIsExistsSourceId();
        }

        public override void UpdateQuery()
        {
            if (OrderQuery == null)
            {
                return;
            }

            if (IsSelect)
            {
                if (!CheckIsExistsSourceId())
                {
                    OrderQuery.SourceSysTypeIds ??= new List<long>();
                    OrderQuery.SourceSysTypeIds.Add(source);
                }
            }
            else
            {
                OrderQuery.SourceSysTypeIds?.Remove(source);
            }
        }

        private bool CheckIsExistsSourceId()
        {
            if (OrderQuery?.SourceSysTypeIds == null)
            {
                return false;
            }

            return OrderQuery.SourceSysTypeIds.Contains(source);
        }
    }

    public class OrderBillTypeModel : OrderFilterOptionViewModel
    {
        /// <summary>
        /// Stored as long but filled from the enum's int value.
        /// </summary>
        private readonly long subId;

        public OrderBillTypeModel(string text, int @row, int @column, SalesOrderBillTypeSubIdEnum billTypeSubId) : base(text, row, column)
        {
            subId = (int)billTypeSubId;
        }

        public override void CheckSelect()
        {
            IsSelect = IsExists();
        }

        public override void UpdateQuery()
        {
            if (OrderQuery == null)
            {
                return;
            }

            if (IsSelect)
            {
                if (!IsExists())
                {
                    OrderQuery.BillTypeSubIds ??= new List<long>();
                    OrderQuery.BillTypeSubIds.Add(subId);
                }
            }
            else
            {
                OrderQuery.BillTypeSubIds?.Remove(subId);
            }
        }

        private bool IsExists()
        {
            if (OrderQuery?.BillTypeSubIds == null)
            {
                return false;
            }

            return OrderQuery.BillTypeSubIds.Contains(subId);
        }
    }

    public class OrderBusinessLineModel : OrderFilterOptionViewModel
    {
        /// <summary>
        /// Taken as a raw long, so the caller casts BusinessLineEnum before passing it.
        /// </summary>
        private readonly long _businessLineId;

        public OrderBusinessLineModel(string text, int row, int column, long businessLineId) : base(text, row, column)
        {
            _businessLineId = businessLineId;
        }

        public override void CheckSelect()
        {
            IsSelect = IsExists();
        }

        public override void UpdateQuery()
        {
            if (OrderQuery == null)
            {
                return;
            }

            if (IsSelect)
            {
                if (!IsExists())
                {
                    OrderQuery.BusinessLineIds ??= new List<long>();
                    OrderQuery.BusinessLineIds.Add(_businessLineId);
                }
            }
            else
            {
                OrderQuery.BusinessLineIds?.Remove(_businessLineId);
            }
        }

        private bool IsExists()
        {
            if (OrderQuery?.BusinessLineIds == null)
            {
                return false;
            }

            return OrderQuery.BusinessLineIds.Contains(_businessLineId);
        }
    }
}
