/*
 * Holds one exhibition row of the sales standard fill page: the company's count, the store total
 * and the photos taken for it. The fill-page check runs CheckValid on each row. The photo commands
 * pass PhotoUrls to the CameraBaseViewModel helpers.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Models.Common;
using LanvoBex.Mobile.Core.ViewModels.Common;
using System;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection.SaleStandards.SubViewModels
{
    public class ExhibitionItemViewModel : CameraBaseViewModel, ISaleStandardChecker
    {
        public string SaleStandardName { get; set; }
        public long Id { get; set; }

        public string Title { get; set; }

        private decimal? _outCompanyCount;

        public decimal? OutCompanyCount
        {
            get => _outCompanyCount;
            set => SetProperty(ref _outCompanyCount, value);
        }

        private decimal? _total;

        public decimal? Total
        {
            get => _total;
            set => SetProperty(ref _total, value);
        }

        private bool _isShowDetail;

        public bool IsShowDetail
        {
            get => _isShowDetail;
            set => SetProperty(ref _isShowDetail, value);
        }

        /// <summary>
        /// Empty while details are shown, otherwise a trailing asterisk.
        /// </summary>
        public string Star => IsShowDetail ? "" : " *";

        public ObservableRangeCollection<PhotoViewItem<string>> PhotoUrls { get; set; } = new ObservableRangeCollection<PhotoViewItem<string>>();



        /// <summary>
        /// The property builds a new Command on every read. The value 5 is passed as the third
        /// argument of TakePhotoAsync, as PosterRateViewModel also does.
        /// </summary>
        public virtual ICommand TakePhotoCommand =>
            new Command<ObservableRangeCollection<PhotoViewItem<string>>>(async photoItems =>
            {
                await TakePhotoAsync(photoItems, PhotoOption, 5);

            });

        public virtual ICommand DeletePhotoCommand =>
            new Command<PhotoViewItem<string>>(photoItem =>
            {
                DeletePhoto(PhotoUrls, photoItem);

            });


        /// <summary>
        /// Checks run in order and the first failure wins: the company count, then the store total,
        /// then how the two compare, then at least one photo. For example, 3 against a total of 2
        /// fails the third test, while 2 against 2 passes it and moves on to the photo check.
        /// </summary>
        public bool CheckValid(out string message)
        {
            message = null;

            if (OutCompanyCount.IsNullOrLessZero())
            {
                message = "请输入我司特陈个数";
                return false;
            }
            else if (Total.IsNullOrLessZero())
            {
                message = "请输入卖场共计特陈个数";
                return false;
            }
            else if (OutCompanyCount > Total)
            {
                message = "我司特陈数个数应小于卖场特陈个数";
                return false;
            }else if(PhotoUrls.Count < 1)
            {
                message = "特陈未拍照";
                return false; 
            }else
            {
                return true;
            }
        }

        
    }
}
