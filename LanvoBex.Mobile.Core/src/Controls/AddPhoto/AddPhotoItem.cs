/*
 * Represents the add-photo slot in a photo layout, whose item type is always AddPhoto. AddCount
 * can change only through UpdateAddCount, while setting TotalCount goes through SetProperty.
 */
using LanvoBex.Mobile;

namespace LanvoBex.Mobile.Core.Controls.AddPhoto
{
    public class AddPhotoItem : NotificationObject, IPhotoExtension
    {
        public LayoutItemType ItemType { get => LayoutItemType.AddPhoto; }
        private int _addCount;
        public int AddCount
        {
            get
            {
                return _addCount;
            }
        }

        /// <summary>
        /// With notify set to false, the count is stored but no PropertyChanged is raised for
        /// AddCount.
        /// </summary>
        public void UpdateAddCount(int count, bool notify = true)
        {
            _addCount = count;
            if(notify)
                RaisePropertyChanged(nameof(AddCount));
        }
        private int _totalCount;
        public int TotalCount { get => _totalCount; set => SetProperty (ref _totalCount, value); }
    }
}
