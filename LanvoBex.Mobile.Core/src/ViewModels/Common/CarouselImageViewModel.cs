/*
 * Backs an image gallery. Assigning PhotoUrls rebuilds one photo view model per URL, CurrentItem
 * tracks the shown position, and tapping an image closes the page. Each photo view model keeps its
 * own loading flag, which two commands switch on and off.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class CarouselImageViewModel : ViewModelBase
    {
        public ObservableRangeCollection<GalleryPhotoViewModel> PhotoViewModels { get; } = new ObservableRangeCollection<GalleryPhotoViewModel>();

        private int _currentItem;
        public CarouselImageViewModel() { }

        public int CurrentItem
        {
            get => _currentItem;
            set => SetProperty(ref _currentItem, value);
        }

        private IEnumerable<string> _photoUrls;
        public IEnumerable<string> PhotoUrls
        {
            get => _photoUrls;
            set
            {
                _photoUrls = value;
                // A null assignment clears the stored sequence but leaves the previously shown
                // photos in the collection.
                if (value != null)
                {
                    // Each URL gets a new GalleryPhotoViewModel, in order and including
                    // duplicates.
                    PhotoViewModels.ReplaceRange(value.Select(photoUrl => new GalleryPhotoViewModel(photoUrl)));
                }
            }
        }

        private bool _isPageTapped;

        /// <summary>
        /// The shared flag is set while the page pops, and the can-execute check refuses taps while
        /// it is set. Every read of this property builds a new command, but all of them read the
        /// same flag.
        /// </summary>
        public ICommand ImageTappedCommand => new Xamarin.Forms.Command(async obj =>
        {
            _isPageTapped = true;

            await NavigationHelper.PopPageAsync();

            _isPageTapped = false;
        }, obj => !_isPageTapped);
    }

    public class GalleryPhotoViewModel : ViewModelBase
    {
        private bool _progressRunning;

        public GalleryPhotoViewModel(string photoUrl)
        {
            PhotoUrl = photoUrl;
        }

        public bool IsProgressRunning
        {
            get => _progressRunning;
            set => SetProperty(ref _progressRunning, value);
        }

        public ICommand StartLoadingCommand => new Xamarin.Forms.Command(() => IsProgressRunning = true);
        public ICommand FinishLoadingCommand => new Xamarin.Forms.Command(() => IsProgressRunning = false);

        public string PhotoUrl { get; }
    }
}
