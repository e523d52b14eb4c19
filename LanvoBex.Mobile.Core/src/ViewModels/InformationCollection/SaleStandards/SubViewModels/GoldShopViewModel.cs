/*
 * Backs the special-offer section of the fill page. It holds product line data, the current input
 * style and poster share entries, and three fixed option groups. LoadData fills each group from a
 * string list and hooks every item's SelectedHandler to SetStatus for that group, which keeps the
 * "无" option exclusive of the others. CheckValid then requires at least one selection per group,
 * and the overload with an index also reports which group failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Core.Extensions;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection.SaleStandards.SubViewModels
{
    /// <summary>
    /// 特价商品ViewMode
    /// </summary>
    public class GoldShopViewModel : ViewModelBase,ISaleStandardChecker
    {
       
        public List<InputStyleViewModel> InputStyleViewModelS { get; set; } = new List<InputStyleViewModel>();
        public List<PosterRateViewModel> PosterShareViewModels { get; set; } = new List<PosterRateViewModel>();
        /// <summary>
        /// Each option group is filled once by LoadData. The observable collections raise change
        /// notifications, so bound lists update as items are added.
        /// </summary>
        public ObservableRangeCollection<MultiSelectItemViewModel> TcwzItems { get; set; } = new ObservableRangeCollection<MultiSelectItemViewModel>();
        public ObservableRangeCollection<MultiSelectItemViewModel> PptcItems { get; set; } = new ObservableRangeCollection<MultiSelectItemViewModel>();
        public ObservableRangeCollection<MultiSelectItemViewModel> SdhItems { get; set; } = new ObservableRangeCollection<MultiSelectItemViewModel>();

        public long ProdLineId { get; set; }
     
        /// <summary>
        /// Starts as an empty string rather than null, so the Contains call in
        /// FillSalesCheckEmptyViewModel works before a name is set.
        /// </summary>
        private string _prodLineName = "";

        public string ProdLineName
        {
            get => _prodLineName;
            set => SetProperty(ref _prodLineName, value);
        }

        private bool _isOilProLine;

        public bool IsOilProLine
        {
            get => _isOilProLine;
            set => SetProperty(ref _isOilProLine, value);
        }

        private bool _isOilOrMeterProLine;

        public bool IsOilOrMeterProLine
        {
            get => _isOilOrMeterProLine;
            set => SetProperty(ref _isOilOrMeterProLine, value);
        }

        private bool _isShowFixedTopic;

        public bool IsShowFixedTopic
        {
            get => _isShowFixedTopic;
            set => SetProperty(ref _isShowFixedTopic, value);
        }

        private InputStyleViewModel _currentStyleViewModel;

        public InputStyleViewModel CurrentStyleViewModel
        {
            get => _currentStyleViewModel;
            set => SetProperty(ref _currentStyleViewModel, value);
        }

        private PosterRateViewModel _currentPosterShareViewModle;

        public PosterRateViewModel CurrentPosterShareViewModle
        {
            get => _currentPosterShareViewModle;
            set
            {
                // RaiseSourceChanged runs on every assignment, even when the same instance is set
                // again, so its ImageUrls is rebuilt and rebound each time.
                _ = SetProperty(ref _currentPosterShareViewModle, value);
                _currentPosterShareViewModle?.RaiseSourceChanged();
            }
        }

        public GoldShopViewModel()
        {
            //特陈位置
            LoadData();
        }

        /// <summary>
        /// Called from the constructor. Items are appended in list order, so each group ends with
        /// its "无" entry. Each handler is bound to its own group, so a selection in one group never
        /// changes another.
        /// </summary>
        private void LoadData()
        {
            var tcwzList = new List<string>();
            tcwzList.Add("堆头主通道");
            tcwzList.Add("堆头非主通道");
            tcwzList.Add("端架面向主通道");
            tcwzList.Add("端架面向非主通道");
            tcwzList.Add("促销墙");
            tcwzList.Add("无");

            foreach (var item in tcwzList)
            {
                MultiSelectItemViewModel itemViewModel = new MultiSelectItemViewModel(item);
                itemViewModel.SelectedHandler += TcwzStatusSelected;
                TcwzItems.Add(itemViewModel);
            }

            //品牌
            var pptcList = new List<string>();
            pptcList.Add("欧丽薇兰");
            pptcList.Add("胡姬花");
            pptcList.Add("无");

            foreach (var item in pptcList)
            {
                MultiSelectItemViewModel itemViewModel = new MultiSelectItemViewModel(item);
                itemViewModel.SelectedHandler += PptStatusSelected;
                PptcItems.Add(itemViewModel);
            }

            //生动化物料
            var sdhList = new List<string>();
            sdhList.Add("堆头围板");
            sdhList.Add("货架插卡");
            sdhList.Add("货架挡板");
            sdhList.Add("闻香瓶");
            sdhList.Add("其他");
            sdhList.Add("无");

            foreach (var item in sdhList)
            {
                MultiSelectItemViewModel itemViewModel = new MultiSelectItemViewModel(item);
                itemViewModel.SelectedHandler += SdhStatusSelected;
                SdhItems.Add(itemViewModel);
            }
        }

        #region 操作互斥

        /// <summary>
        /// Each handler ignores senders that are not MultiSelectItemViewModel and passes the
        /// sender, with its own group, to SetStatus.
        /// </summary>
        void TcwzStatusSelected(object sender, EventArgs args)
        {
            if (sender is MultiSelectItemViewModel viewModel)
                SetStatus(TcwzItems, viewModel);
        }

        void PptStatusSelected(object sender, EventArgs args)
        {
            if (sender is MultiSelectItemViewModel viewModel)
                SetStatus(PptcItems, viewModel);
        }

        void SdhStatusSelected(object sender, EventArgs args)
        {
            if (sender is MultiSelectItemViewModel viewModel)
                SetStatus(SdhItems, viewModel);
        }

        #endregion

        #region 操作互斥

        /// <summary>
        /// Runs after the item's IsSelect has already flipped, so currentItem.IsSelect is the new
        /// state. Choosing "无" clears every other item, choosing any other item clears "无", and
        /// deselecting changes nothing. For example, with 促销墙 selected, tapping 无 leaves only 无
        /// selected; tapping 促销墙 again then clears 无.
        /// </summary>
        void SetStatus(ObservableRangeCollection<MultiSelectItemViewModel> itmes, MultiSelectItemViewModel currentItem)
        {
            if (currentItem.Text == "无" && currentItem.IsSelect)
            {
                itmes.ForEach(x =>
                {
                    if (x.Text != "无")
                        x.IsSelect = false;
                });
            }

            if (currentItem.Text != "无" && currentItem.IsSelect)
            {
                itmes.ForEach(x =>
                {
                    if (x.Text == "无")
                        x.IsSelect = false;
                });
            }
        }

        #endregion

        /// <summary>
        /// A group passes when any of its items is selected, and selecting "无" counts. Groups are
        /// checked in the order location, brand, material, and the first empty one sets the
        /// message.
        /// </summary>
        public bool CheckValid(out string message)
        {
            message = null;
            if (TcwzItems.Any(t => t.IsSelect) == false)
            {
                message = "特陈陈列位置未选择";
                return false;
            }

            if (PptcItems.Any(t => t.IsSelect) == false)
            {
                message = "特陈品牌未选择";
                return false;
            }

            if (SdhItems.Any(t => t.IsSelect) == false)
            {
                message = "生动化物料未选择";
                return false;
            }

            return true;
        }
        /// <summary>
        /// Runs the same checks, and index reports the failing group: -1 + 1 = 0 for location, -1 +
        /// 2 = 1 for brand, -1 + 3 = 2 for material. It stays -1 when all groups pass.
        /// </summary>
        public bool CheckValid(out string message,out int index)
        {
            index = -1;
            message = null;
            if (TcwzItems.Any(t => t.IsSelect) == false)
            {
                message = "特陈陈列位置未选择";
                index = index + 1;
                return false;
            }

            if (PptcItems.Any(t => t.IsSelect) == false)
            {
                message = "特陈品牌未选择";
                index = index + 2;
                return false;
            }

            if (SdhItems.Any(t => t.IsSelect) == false)
            {
                message = "生动化物料未选择";
                index = index + 3;
                return false;

            }

            return true;
        }
    }
}
