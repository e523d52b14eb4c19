/*
 * Backs one shelf-display entry per product line. It stores a display rate, a second rate, a shelf
 * total and two photo lists that use CameraBaseViewModel's photo helpers. Both rates are capped at
 * 100 in their setters. The product-line text and IsGold decide, through IsShowOlivoila, whether
 * the second rate, the total and the second photo list are shown and checked by CheckValid, which
 * stops at the first failing field.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Models.Common;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection.SaleStandards.SubViewModels
{
    public class ShelfItemViewModel : CameraBaseViewModel, ISaleStandardChecker
    {
        private decimal? _rate;
        private decimal? _olivoilaRate;
        private decimal? _total;
        private bool _isShowDetail;
        private string _tipName;

        public long Id { get; set; }

        public long ProdLineId { get; set; }

        public string ProdLineName { get; set; }

        public bool IsGold { get; set; }

        public decimal? Rate
        {
            get => _rate;
            set
            {
                // Values above 100 are stored as 100, so 150 becomes 100. The change is raised
                // explicitly so a binding that pushed 150 reads back 100. Null and negative values
                // fail the comparison and go to SetProperty unchanged.
                var maxValue = 100;
                if (value > maxValue)
                {
                    _rate = maxValue;
                    RaisePropertyChanged(nameof(Rate));
                }
                else
                {
                    SetProperty(ref _rate, value);
                }
            }
        }

        public decimal? OlivoilaRate
        {
            get => _olivoilaRate;
            set
            {
                // Same cap as Rate: anything above 100 is stored as 100 and announced.
                var maxValue = 100;
                if (value > maxValue)
                {
                    _olivoilaRate = maxValue;
                    RaisePropertyChanged(nameof(OlivoilaRate));
                }
                else
                {
                    SetProperty(ref _olivoilaRate, value);
                }
            }
        }

        public decimal? Total
        {
            get => _total;
            set => SetProperty(ref _total, value);
        }

        /// <summary>
        /// True only for gold entries whose product-line name contains the fixed text.
        /// </summary>
        public bool IsHasSeasoningOilFixedTitle => ProdLineName.Contains("调味油及酱料") && IsGold;

        public bool IsOilProductLine => ProdLineName.Contains("油－小包装");

        /// <summary>
        /// Gates the extra fields, so both IsGold and the oil product-line match must hold.
        /// </summary>
        public bool IsShowOlivoila => IsGold && IsOilProductLine;

        public bool IsShowDetail
        {
            get => _isShowDetail;
            set => SetProperty(ref _isShowDetail, value);
        }

        public string Star => IsShowDetail ? "" : " *";

        public string Name { get; set; } = string.Empty;

        public string TipName
        {
            get => _tipName;
            set => SetProperty(ref _tipName, value);
        }

        public ObservableRangeCollection<PhotoViewItem<string>> PhotoUrls { get; set; } = new ObservableRangeCollection<PhotoViewItem<string>>();

        public ObservableRangeCollection<PhotoViewItem<string>> OlivoilaPhotoUrls { get; set; } = new ObservableRangeCollection<PhotoViewItem<string>>();

        /// <summary>
        /// The target list arrives as the command parameter, so one command can fill either photo
        /// list. Deletion instead uses a separate command per list.
        /// </summary>
        public virtual ICommand TakePhotoCommand => new Command<ObservableRangeCollection<PhotoViewItem<string>>>(async photoItems => await TakePhotoAsync(photoItems, PhotoOption, 5));

        public virtual ICommand DeletePhotoCommand => new Command<PhotoViewItem<string>>(photoItem => DeletePhoto(PhotoUrls, photoItem));

        public virtual ICommand DeleteOlivoilaPhotoCommand => new Command<PhotoViewItem<string>>(photoItem => DeletePhoto(OlivoilaPhotoUrls, photoItem));

        public bool CheckValid(out string message)
        {
            message = null;
            // Every entry needs a valid Rate and at least one PhotoUrls photo, checked before any
            // conditional fields.
            if (Rate.IsNullOrLessZero())
            {
                message = "请输入正确陈列占比";
                return false;
            }

            if(PhotoUrls.Count < 1)
            {
                message = "陈列未拍照";
                return false;
            }

            // Only entries with IsShowOlivoila must also supply Total, OlivoilaRate and an
            // OlivoilaPhotoUrls photo, checked in that order.
            if(IsShowOlivoila)
            {
                if(Total.IsNullOrLessZero())
                {
                    message = "请输入正确货架节数";
                    return false;
                }

                if(OlivoilaRate.IsNullOrLessZero())
                {
                    message = "请输入正确欧丽薇兰陈列占比";
                    return false;
                }

                if(OlivoilaPhotoUrls.Count < 1)
                {
                    message = "欧丽薇兰陈列未拍照";
                    return false;
                }
            }

            return true;
        }
    }
}
