using System;
using System.Collections.Generic;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.PersonOrder;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.Sedo.SubViewModels
{
    /// <summary>
    /// The pick-up bill list's filter panel: the bill date range and option buttons for status,
    /// bill type, source and business line. Every option reads and writes one shared
    /// SedoOrderQueryCondition (LastQuery), as the order list's filter does.
    /// </summary>
    public class SedoFilterViewModel : ViewModelBase
    {
        private string _startTimeStr;
        private string _endTimeStr;
        private DateTime? _startTime;
        private DateTime? _endTime;
        private SedoOrderQueryCondition _lastQuery = new SedoOrderQueryCondition();

        public SedoFilterViewModel(long? customerId)
        {
            CustomerId = customerId;
            CreateParams();
            Reset();
        }

        public long? CustomerId { get; set; }

        public bool IsSubsidiaryCustomer { get; set; }

        public Action DoQuery { get; set; }

        public Action DoCancel { get; set; }

        public ObservableRangeCollection<SedoFilterOptionViewModel> BusinessLineParam { get; } = new ObservableRangeCollection<SedoFilterOptionViewModel>();

        public ObservableRangeCollection<SedoFilterOptionViewModel> OrderStateParam { get; } = new ObservableRangeCollection<SedoFilterOptionViewModel>();

        public ObservableRangeCollection<SedoFilterOptionViewModel> BillTypeParam { get; } = new ObservableRangeCollection<SedoFilterOptionViewModel>();

        public ObservableRangeCollection<SedoFilterOptionViewModel> OrderSourceParam { get; } = new ObservableRangeCollection<SedoFilterOptionViewModel>();

        public string StartTimeStr
        {
            get => _startTimeStr;
            set => SetProperty(ref _startTimeStr, value);
        }

        public string EndTimeStr
        {
            get => _endTimeStr;
            set => SetProperty(ref _endTimeStr, value);
        }

        public DateTime? StartTime
        {
            get => _startTime;
            set
            {
                SetProperty(ref _startTime, value);
                StartTimeStr = value.HasValue ? value.Value.ToString("yyyy/MM/dd") : "";
            }
        }

        public DateTime? EndTime
        {
            get => _endTime;
            set
            {
                SetProperty(ref _endTime, value);
                EndTimeStr = value.HasValue ? value.Value.ToString("yyyy/MM/dd") : "";
            }
        }

        /// <summary>
        /// Assigning a condition shows its dates and ids in the panel.
        /// </summary>
        public SedoOrderQueryCondition LastQuery
        {
            get => _lastQuery;
            set
            {
                _lastQuery = value;
                SetWithLastQuery();
            }
        }

        public ICommand RestCommand => new Command(Reset);

        public ICommand QueryCommand => new Command(() =>
        {
            GenerateQuery();
            DoQuery?.Invoke();
        });

        public ICommand CancelCommand => new Command(() => DoCancel?.Invoke());

        private IEnumerable<ObservableRangeCollection<SedoFilterOptionViewModel>> Params
        {
            get
            {
                yield return OrderStateParam;
                yield return BillTypeParam;
                yield return OrderSourceParam;
                yield return BusinessLineParam;
            }
        }

        private void CreateParams()
        {
            OrderStateParam.AddRange(new SedoFilterOptionViewModel[]
            {
                new SedoStatusButtonModel(Resource.OrderCreate, 0, 0, SedoStatus.Create),
                new SedoStatusButtonModel(Resource.OrderExamine, 0, 1, SedoStatus.Examine),
                new SedoStatusButtonModel(Resource.OrderPosting, 0, 2, SedoStatus.Posting),
                new SedoStatusButtonModel(Resource.OrderWriteOff, 0, 3, SedoStatus.WriteOff),
                new SedoStatusButtonModel(Resource.OrderWriteOffAlready, 1, 0, SedoStatus.AlreadyWriteOff),
                new SedoStatusButtonModel("作废", 1, 1, SedoStatus.Destroy),
                new SedoStatusButtonModel("手动关闭", 1, 2, SedoStatus.ManaulClose),
                new SedoStatusButtonModel("自动关闭", 1, 3, SedoStatus.AutoClose),
            });

            BillTypeParam.AddRange(new SedoFilterOptionViewModel[]
            {
                new SedoBillTypeModel("销售提单", 0, 0, SedoBillTypeSubId.Normal),
                new SedoBillTypeModel("退货提单", 0, 1, SedoBillTypeSubId.Return),
                new SedoBillTypeModel("高价提单", 0, 2, SedoBillTypeSubId.SedoPriceHigh),
                new SedoBillTypeModel("低价提单", 1, 0, SedoBillTypeSubId.SedoPriceLow),
                new SedoBillTypeModel("赠送提单", 1, 1, SedoBillTypeSubId.SalesGift),
                new SedoBillTypeModel("赠退提单", 1, 2, SedoBillTypeSubId.SalesGiftReturn),
            });

            OrderSourceParam.AddRange(new SedoFilterOptionViewModel[]
            {
                new SedoSysSourceModel(Resource.OrderKDSX, 0, 0, SourceSysTypeEnum.GARTEDOR),
                new SedoSysSourceModel(Resource.OrderKdsxMobile, 0, 1, SourceSysTypeEnum.Mobile),
            });

            BusinessLineParam.Add(new SedoBusinessLineModel("餐饮事业部", 0, 0, (long)BusinessLineEnum.Fb));
            BusinessLineParam.Add(new SedoBusinessLineModel("消费品事业部", 0, 1, (long)BusinessLineEnum.Cp));
        }

        public void SetWithLastQuery()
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
        /// Writes the panel into LastQuery: the dates, and each option's id added or removed.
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
    /// One toggle button of the pick-up bill filter; a subclass maps IsSelect to one id in one list
    /// of the query condition.
    /// </summary>
    public abstract class SedoFilterOptionViewModel : ViewModelBase
    {
        private int _row;
        private int _column;
        private bool _isSelect;
        private SedoOrderQueryCondition _orderQuery;

        protected SedoFilterOptionViewModel(string text, int row, int column)
        {
            Text = text;
            Row = row;
            Column = column;
        }

        public string Text { get; set; }

        public int Row
        {
            get => _row;
            set => SetProperty(ref _row, value);
        }

        public int Column
        {
            get => _column;
            set => SetProperty(ref _column, value);
        }

        public bool IsSelect
        {
            get => _isSelect;
            set => SetProperty(ref _isSelect, value);
        }

        /// <summary>
        /// Setting the condition shows at once whether this option's id is in it.
        /// </summary>
        public SedoOrderQueryCondition OrderQuery
        {
            get => _orderQuery;
            set
            {
                _orderQuery = value;
                CheckSelect();
            }
        }

        /// <summary>
        /// Told of every tap, after IsSelect changed.
        /// </summary>
        public Action<SedoFilterOptionViewModel> ClickExcuteAction { get; set; } = option => { };

        public virtual ICommand ClickCommand => new Command(() =>
        {
            IsSelect = !IsSelect;
            ClickExcuteAction(this);
        });

        public abstract void CheckSelect();

        public abstract void UpdateQuery();

        /// <summary>
        /// Adds or removes id in the list the option stands for, keeping each id once.
        /// </summary>
        protected void UpdateIds(Func<SedoOrderQueryCondition, List<long>> getIds, Action<SedoOrderQueryCondition, List<long>> setIds, long id)
        {
            if (OrderQuery == null)
            {
                return;
            }

            var ids = getIds(OrderQuery);
            if (IsSelect)
            {
                if (ids == null)
                {
                    ids = new List<long>();
                    setIds(OrderQuery, ids);
                }
                if (!ids.Contains(id))
                {
                    ids.Add(id);
                }
            }
            else
            {
                ids?.Remove(id);
            }
        }
    }

    public class SedoStatusButtonModel : SedoFilterOptionViewModel
    {
        private readonly long _status;

        public SedoStatusButtonModel(string text, int row, int column, SedoStatus status) : base(text, row, column)
        {
            _status = (int)status;
        }

        public override void CheckSelect() => IsSelect = OrderQuery?.StatusIds?.Contains(_status) == true;

        public override void UpdateQuery() => UpdateIds(q => q.StatusIds, (q, ids) => q.StatusIds = ids, _status);
    }

    public class SedoBillTypeModel : SedoFilterOptionViewModel
    {
        private readonly long _subId;

        public SedoBillTypeModel(string text, int row, int column, SedoBillTypeSubId billTypeSubId) : base(text, row, column)
        {
            _subId = (int)billTypeSubId;
        }

        public override void CheckSelect() => IsSelect = OrderQuery?.BillTypeSubIds?.Contains(_subId) == true;

        public override void UpdateQuery() => UpdateIds(q => q.BillTypeSubIds, (q, ids) => q.BillTypeSubIds = ids, _subId);
    }

    public class SedoSysSourceModel : SedoFilterOptionViewModel
    {
        private readonly long _source;

        public SedoSysSourceModel(string text, int row, int column, SourceSysTypeEnum source) : base(text, row, column)
        {
            _source = (int)source;
        }

        public override void CheckSelect() => IsSelect = OrderQuery?.SourceSysTypeIds?.Contains(_source) == true;

        public override void UpdateQuery() => UpdateIds(q => q.SourceSysTypeIds, (q, ids) => q.SourceSysTypeIds = ids, _source);
    }

    public class SedoBusinessLineModel : SedoFilterOptionViewModel
    {
        private readonly long _businessLineId;

        public SedoBusinessLineModel(string text, int row, int column, long businessLineId) : base(text, row, column)
        {
            _businessLineId = businessLineId;
        }

        public override void CheckSelect() => IsSelect = OrderQuery?.BusinessLineIds?.Contains(_businessLineId) == true;

        public override void UpdateQuery() => UpdateIds(q => q.BusinessLineIds, (q, ids) => q.BusinessLineIds = ids, _businessLineId);
    }
}
