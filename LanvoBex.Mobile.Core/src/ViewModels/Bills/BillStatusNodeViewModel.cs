/*
 * Builds a status timeline for one bill. Each entry is built from either a Sedo status-change
 * record or a sale-order log. The node view model sorts the entries newest first and flags the two
 * ends, so a view can draw the current and the final entry differently.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Core.ViewModels.Bills
{
    public class BillStatusNodeViewModel : ViewModelBase
    {
        string _billNo;
        /// <summary>
        /// 单据编号
        /// </summary>
        public string BillNO { get => _billNo; set => SetProperty(ref _billNo, value); }
        public ObservableRangeCollection<BillStatusRecordViewModel> DataCollect { get; set; } = new ObservableRangeCollection<BillStatusRecordViewModel>();
        public BillStatusNodeViewModel(string billNo, List<BillStatusRecordViewModel> records)
        {
            if (records != null && records.Count > 0)
            {
                // The list is sorted by ChangeTime descending with a stable sort, so equal times
                // keep their input order. The first (newest) record gets IsCurrent and the last
                // (oldest) gets IsLast. With one record, both flags land on it; with null or empty
                // input, the collection stays empty and no flag is set.
                var recordOrderby = records.OrderByDescending(record => record.ChangeTime);
                // The sorted sequence is lazy and is sorted again on each enumeration, but the
                // flags are set on the record objects themselves, so AddRange still sees them.
                recordOrderby.First().IsCurrent = true;
                recordOrderby.Last().IsLast = true;
                DataCollect.AddRange(recordOrderby);
            }

            BillNO = billNo;
        }

    }

    public class BillStatusRecordViewModel
    {
        /// <summary>
        /// 状态变更时间
        /// </summary>
        public DateTime ChangeTime { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string StatusText { get; set; }

        /// <summary>
        /// 状态变更人
        /// </summary>
        public string ChangeBy { get; set; }

        /// <summary>
        /// 该状态下触发的事件
        /// </summary>
        public string OptionName { get; set; }
        public bool IsCurrent { get; set; }
        public bool IsLast { get; set; }
        public long Id { get; set; }

        /// <summary>
        /// Both constructors copy the same five fields from differently named source properties, so
        /// records from either source can be sorted by ChangeTime side by side.
        /// </summary>
        public BillStatusRecordViewModel(SedoDetailResult.StatusChangeRecord statusChangeRecord)
        {
            ChangeTime = statusChangeRecord.ChangeTime;
            StatusText = statusChangeRecord.StatusText;
            ChangeBy = statusChangeRecord.ChangeBy;
            OptionName = statusChangeRecord.OptionName;
            Id = statusChangeRecord.Id;
        }

        public BillStatusRecordViewModel(SaleOrderMobileLogRetDto log)
        {
            ChangeTime = log.CreateTime;
            StatusText = log.StatusName;
            ChangeBy = log.CreateUserName;
            OptionName = log.Action;
            Id = log.Id;
        }
    }
}
