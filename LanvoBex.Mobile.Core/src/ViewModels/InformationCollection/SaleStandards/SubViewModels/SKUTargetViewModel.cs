/*
 * Holds per-SKU target counts for a sales-standard form. SKUTargetViewModel groups
 * SKUItemViewModel entries in nested lists plus an observable current collection, and each item
 * validates its own TargetCount.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Models.Common;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection.SaleStandards.SubViewModels
{
    public class SKUTargetViewModel
    {
        public List<List<SKUItemViewModel>> SKUTargets { get; } = new List<List<SKUItemViewModel>>();
        public ObservableRangeCollection<SKUItemViewModel> CurrentSKUTargets { get; } = new ObservableRangeCollection<SKUItemViewModel>();
    }

    public class SKUItemViewModel : NotificationObject, ISaleStandardChecker
    {
        private int? _targetCount;
        private bool _isShowDetail;

        public long Id { get; set; }

        public string Name { get; set; }

        public string SKUName { get; set; }

        /// <summary>
        /// Raises change notification so bound entry fields update. It stays null until a count is
        /// set.
        /// </summary>
        public int? TargetCount { get => _targetCount; set => SetProperty(ref _targetCount, value); }

        /// <summary>
        /// 单位名
        /// </summary>
        public string UnitName { get; set; }

        public bool IsShowDetail
        {
            get => _isShowDetail;
            set => SetProperty(ref _isShowDetail, value);
        }

        public bool CheckValid(out string message)
        {
            message = null;
            // Fails on null or on any value IsNullOrLessZero flags, and the message embeds
            // SKUName. For example, an empty count on SKUName "A" returns false with a message
            // starting "A".
            if (TargetCount.IsNullOrLessZero())
            {
                message = $"{SKUName}必填, 大于0";
                return false;
            }

            return true;
        }
    }
}
