/*
 * Models sales-standard SKU checks. SKUDetailViewModel holds rows of SKUDetailItemViewModel in
 * nested lists plus an observable collection for binding. Each item records whether the SKU is
 * distributed, whether its price is disrupted, a real price and photos. The option and
 * price-disruption commands reset fields that stop applying, so CheckValid asks for a price and a
 * photo only after disruption is answered true.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Models.Common;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection.SaleStandards.SubViewModels
{
    public class SKUDetailViewModel
    {
        public List<List<SKUDetailItemViewModel>> SkuDetails { get; } = new List<List<SKUDetailItemViewModel>>();

        public ObservableRangeCollection<SKUDetailItemViewModel> CurrentDetails { get; } = new ObservableRangeCollection<SKUDetailItemViewModel>();
    }

    public class SKUDetailItemViewModel : CameraBaseViewModel, ISaleStandardChecker
    {
        private decimal? _realPrice;
        /// <summary>
        /// Starts true, so a new item counts as distributed, and CheckValid asks for a
        /// price-disruption answer until one is chosen or the right option is picked.
        /// </summary>
        private bool _isDistribution = true;
        private bool? _isPriceDisruption;
        private bool _showRealPriceAndPic;
        private bool _isShowDetail;

        public long Id { get; set; }

        public string Name { get; set; } = string.Empty;

        public decimal? RealPrice
        {
            get => _realPrice;
            set => SetProperty(ref _realPrice, value);
        }

        public decimal? SuggestPrice { get; set; }

        public decimal? MinimumPrice { get; set; }

        public bool IsKeySku { get; set; }

        public bool IsDistribution
        {
            get => _isDistribution;
            set
            {
                SetProperty(ref _isDistribution, value);
            }
        }

        public bool? IsPriceDisruption
        {
            get => _isPriceDisruption;
            set => SetProperty(ref _isPriceDisruption, value);
        }

        public bool ShowRealPriceAndPic
        {
            get => _showRealPriceAndPic;
            set => SetProperty(ref _showRealPriceAndPic, value);
        }

        public bool IsShowDetail
        {
            get => _isShowDetail;
            set => SetProperty(ref _isShowDetail, value);
        }

        public string Star => IsShowDetail ? "" : " *";

        public ObservableRangeCollection<PhotoViewItem<string>> ImageUrls { get; set; } = new ObservableRangeCollection<PhotoViewItem<string>>();

        public ICommand OptionLeftItemCommand => new Command(
            () =>
            {
                IsDistribution = true;
            });

        /// <summary>
        /// Marks the SKU as not distributed and clears the answer, the price and the photos. With
        /// IsPriceDisruption back to null, CheckValid passes all three checks and returns true.
        /// </summary>
        public ICommand OptionRightItemCommand => new Command(
            () =>
            {
                IsDistribution = false;
                IsPriceDisruption = null;
                RealPrice = null;
                ImageUrls.Clear();
            });

        public ICommand ChangeIsPriceDisruptionCommand => new Command<string>(
            args =>
            {
                // bool.TryParse accepts "True" or "false" in any case, so any other parameter
                // leaves the state unchanged.
                if (!bool.TryParse(args, out var isPriceDisruption))
                    return;

                IsPriceDisruption = isPriceDisruption;

                // Answering false drops the price and photos, because CheckValid requires them
                // only when the answer is true.
                if (IsPriceDisruption == false)
                {
                    RealPrice = null;
                    ImageUrls.Clear();
                }
            });

        public virtual ICommand TakePhotoCommand => new Command<ObservableRangeCollection<PhotoViewItem<string>>>(async photoItems => await TakePhotoAsync(photoItems, PhotoOption, 5));

        /// <summary>
        /// Always removes from ImageUrls, even if the command parameter came from another list.
        /// </summary>
        public virtual ICommand DeletePhotoCommand => new Command<PhotoViewItem<string>>(photoItem => DeletePhoto(ImageUrls, photoItem));


        public bool CheckValid(out string message)
        {
            message = null;
            // The checks run in order and stop at the first failure. For example, answer true with
            // no price and no photos returns the price message, not the photo message.
            if(IsDistribution && IsPriceDisruption == null)
            {
                message = "请选择是否乱价";
                return false;
            }

            if(RealPrice.IsNullOrLessZero() && IsPriceDisruption == true)
            {
                message = "请输入正确实际促销价";
                return false;
            }

            if(ImageUrls.Count < 1 && IsPriceDisruption == true)
            {
                message = $"SKU产品未拍照";
                return false;
            }

            return true;
        }
    }
}
