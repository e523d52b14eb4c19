using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls.AddPhoto
{
    /// <summary>
    /// Photo grid of AddPhotoLayout. Photos can be reordered by a long press (the platform
    /// renderer drags them) when LongTouchToMove is set; the add-photo slot at PhotoPosition
    /// stays where it is and no photo can take its place.
    /// </summary>
    public class PhotoCollectionView : CollectionView
    {
        public static readonly BindableProperty LongTouchToMoveProperty =
            BindableProperty.Create(nameof(LongTouchToMove), typeof(bool), typeof(PhotoCollectionView), false);

        public static readonly BindableProperty PhotoLongPressCommandProperty =
            BindableProperty.Create(nameof(PhotoLongPressCommand), typeof(ICommand), typeof(PhotoCollectionView), null);

        public static readonly BindableProperty PhotoPositionProperty =
            BindableProperty.Create(nameof(PhotoPosition), typeof(int), typeof(PhotoCollectionView), -1);

        public bool LongTouchToMove
        {
            get => (bool)GetValue(LongTouchToMoveProperty);
            set => SetValue(LongTouchToMoveProperty, value);
        }

        public ICommand PhotoLongPressCommand
        {
            get => (ICommand)GetValue(PhotoLongPressCommandProperty);
            set => SetValue(PhotoLongPressCommandProperty, value);
        }

        /// <summary>
        /// Position of the add-photo slot.
        /// </summary>
        public int PhotoPosition
        {
            get => (int)GetValue(PhotoPositionProperty);
            set => SetValue(PhotoPositionProperty, value);
        }

        /// <summary>
        /// A photo can be dragged; the add-photo slot cannot.
        /// </summary>
        public bool CanMove(int position) => position >= 0 && position != PhotoPosition;

        /// <summary>
        /// Two items may swap places when neither is the add-photo slot.
        /// </summary>
        public bool CanSwitchChange(int from, int to) => CanMove(from) && CanMove(to);
    }

    /// <summary>
    /// Picks AddPhotoTemplate for the add-photo slot and ShowPhotoTemplate for a photo.
    /// </summary>
    public class AddPhotoDataTemplate : DataTemplateSelector
    {
        public DataTemplate ShowPhotoTemplate { get; set; }

        public DataTemplate AddPhotoTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return item is IPhotoExtension photo && photo.ItemType == LayoutItemType.AddPhoto
                ? AddPhotoTemplate
                : ShowPhotoTemplate;
        }
    }
}
