/*
 * Holds the merchandising rows for every tab and the rows of the current tab, and defines the row
 * type itself. Each row pairs a list of selectable Tag items with photos and expects one photo per
 * selected tag. IsMustInput is recalculated whenever a tag's IsSelected changes or the photo
 * collection changes. CheckValid enforces the same count match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Models.Common;
using LanvoBex.Mobile.Core.ViewModels.Common;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection.SaleStandards.SubViewModels
{
    public class MerchandisingViewModel
    {
        public List<List<MerchandisingItemViewModel>> All { get; set; } = new List<List<MerchandisingItemViewModel>>();

        public ObservableRangeCollection<MerchandisingItemViewModel> Currents { get; set; } =
            new ObservableRangeCollection<MerchandisingItemViewModel>();
    }

    public class MerchandisingItemViewModel : CameraBaseViewModel, ISaleStandardChecker
    {
        private List<Tag> _tags;

        public ObservableRangeCollection<PhotoViewItem<string>> PhotoUrls { get; set; } = new ObservableRangeCollection<PhotoViewItem<string>>();

        /// <summary>
        /// 生动化类型
        /// </summary>
        public long Id { get; set; }

        public string Title { get; set; }

        private int _count;

        public int Count
        {
            get => _count;
            set => SetProperty(ref _count, value);
        }

        /// <summary>
        /// The setter moves the PropertyChanged subscription from the old tags to the new ones, so
        /// only the current list drives CheckMustInput. Assigning a list does not itself recompute
        /// IsMustInput.
        /// </summary>
        public List<Tag> Tags
        {
            get => _tags;
            set
            {
                if (_tags != null)
                {
                    foreach (var tag in _tags)
                    {
                        tag.PropertyChanged -= TagOnPropertyChanged;
                    }
                }

                if (value != null)
                {
                    foreach (var tag in value)
                    {
                        tag.PropertyChanged += TagOnPropertyChanged;
                    }
                }

                _tags = value;
            }
        }

        /// <summary>
        /// Photos are watched from construction, but Tags starts null. Tags has to be assigned
        /// before any photo is added; otherwise CheckMustInput counts on a null list and throws.
        /// </summary>
        public MerchandisingItemViewModel()
        {
            PhotoUrls.CollectionChanged += PhotoUrlsOnCollectionChanged;
        }

        void TagOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Tag.IsSelected))
            {
                CheckMustInput();
            }
        }

        private void PhotoUrlsOnCollectionChanged(object sender,
            System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            CheckMustInput();
        }

        /// <summary>
        /// IsMustInput is true while the counts differ. For example, 2 selected tags and 1 photo
        /// gives true, and a second photo makes it false.
        /// </summary>
        private void CheckMustInput()
        {
            IsMustInput = Tags.Count(t => t.IsSelected) != PhotoUrls.Count;
        }

        private bool _isMustInput;

        /// <summary>
        /// 是否必填
        /// </summary>
        public bool IsMustInput
        {
            get => _isMustInput;
            set => SetProperty(ref _isMustInput, value);
        }

        /// <summary>
        /// Toggling IsSelected raises the tag's change notification, which reaches
        /// TagOnPropertyChanged and refreshes IsMustInput.
        /// </summary>
        public ICommand TagSwitchCommand =>
            new Command<Tag>(args =>
            {
                args.IsSelected = !args.IsSelected;

                var _ = Tags.Where(t => t.IsSelected).ToList(); 
            });


        public virtual ICommand TakePhotoCommand =>
            new Command<ObservableRangeCollection<PhotoViewItem<string>>>(async photoItems =>
            {
                var _ = Tags.Where(t => t.IsSelected).ToList();

                // The full tag count, or 0 when Tags is null, is passed as the third argument of
                // TakePhotoAsync.
                await TakePhotoAsync(photoItems, PhotoOption, Tags?.Count ?? 0);

            });

        public virtual ICommand DeletePhotoCommand =>
            new Command<PhotoViewItem<string>>(photoItem =>
            {
                DeletePhoto(PhotoUrls, photoItem);

            });


        /// <summary>
        /// Each direction fails with its own message. With 3 selected tags, 4 photos reports too
        /// many and 2 reports too few. No selected tags and no photos passes.
        /// </summary>
        public bool CheckValid(out string message)
        {
            message = null;

            var currentCount = Tags.Count(t => t.IsSelected); 

            if (PhotoUrls.Count > currentCount)
            {
                message = "请检查生动化类型，照片数量超过生动化类型";
                return false;
            }
            if (PhotoUrls.Count < currentCount)
            {
                message = "请检查生动化类型，照片数量少于生动化类型";
                return false;
            }

            return true;
        }
    }

    public class Tag : NotificationObject
    {
        public string Id { get; set; }
        public string Name { get; set; }

        private bool _isSelected;

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
    }
    
}
