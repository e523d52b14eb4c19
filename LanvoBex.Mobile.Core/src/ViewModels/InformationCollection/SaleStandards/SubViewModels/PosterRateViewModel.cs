/*
 * Holds one poster share entry for a product line: a percentage rate capped at 100 and its photos
 * in ImageUrls. The take and delete commands are built on the camera base helpers.
 */
using System;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Models.Common;
using LanvoBex.Mobile.Core.ViewModels.Common;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection.SaleStandards.SubViewModels
{
    public class PosterRateViewModel : CameraBaseViewModel
    {
        public long ProdLineId { get; set; }
        public string ProdLineName { get; set; }

        private decimal? _rate;

        public decimal? Rate
        {
            get => _rate;
            set
            {
                var maxValue = 100;

                // Values above 100 are stored as 100, so 150 becomes 100, and the change is raised
                // even when the stored value was already 100. Null and values up to 100 go through
                // SetProperty unchanged.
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

        public ObservableRangeCollection<PhotoViewItem<string>> ImageUrls { get; set; } = new ObservableRangeCollection<PhotoViewItem<string>>();

        public void RaiseSourceChanged()
        {
            // Copies the items into a new collection, so bindings pick up a fresh instance when
            // this entry becomes current.
            ImageUrls = new ObservableRangeCollection<PhotoViewItem<string>>(ImageUrls);
            RaisePropertyChanged(nameof(ImageUrls));
        }

        public virtual ICommand TakePhotoCommand =>
            new Command<ObservableRangeCollection<PhotoViewItem<string>>>(async photoItems =>
            {
                await TakePhotoAsync(photoItems, PhotoOption, 5);

            });

        public virtual ICommand DeletePhotoCommand =>
            new Command<PhotoViewItem<string>>(photoItem =>
            {
                DeletePhoto(ImageUrls, photoItem);

            });
    }
}
