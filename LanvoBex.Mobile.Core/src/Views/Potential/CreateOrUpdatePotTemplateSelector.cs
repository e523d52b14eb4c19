/*
 * Chooses the Xamarin.Forms DataTemplate for each row of a create-or-update list by reading the
 * row's ItemType and returning the matching template property. The templates are assigned to these
 * properties before the selector is used, and each item type maps to exactly one of them.
 */
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Potential
{
    public class CreateOrUpdatePotTemplateSelector : DataTemplateSelector
    {
        public DataTemplate HeaderTemplate { get; set; }
        public DataTemplate InputEntryTemplate { get; set; }
        public DataTemplate InputEditorTemplate { get; set; }
        public DataTemplate AddPhotoTemplate { get; set; }
        public DataTemplate DividerTemplate { get; set; }
        public DataTemplate DoubleCheckOptionTemplate { get; set; }
        public DataTemplate InputVisitTemplate { get; set; }
        public DataTemplate AddPhotoDescTemplate { get; set; }

        public DataTemplate SelectTempate { get; set; }

        /// <summary>
        /// Called once per item by the list; if the property for an item's type was never assigned,
        /// that item gets null.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is ICOUPotItem potItem)
            {
                switch (potItem.ItemType)
                {
                    case CreateOrUpdatPotItemType.AddPhoto:
                        return AddPhotoTemplate;
                    case CreateOrUpdatPotItemType.Divider:
                        return DividerTemplate;
                    case CreateOrUpdatPotItemType.DoubleCheckOption:
                        return DoubleCheckOptionTemplate;
                    case CreateOrUpdatPotItemType.Header:
                        return HeaderTemplate;
                    case CreateOrUpdatPotItemType.InputEditor:
                        return InputEditorTemplate;
                    case CreateOrUpdatPotItemType.InputEntry:
                        return InputEntryTemplate;
                    case CreateOrUpdatPotItemType.InputVisit:
                        return InputVisitTemplate;
                    case CreateOrUpdatPotItemType.AddPhotoDescription:
                        return AddPhotoDescTemplate;
                    case CreateOrUpdatPotItemType.Select:
                        return SelectTempate; 
                    // Item types without a case here fall through to the null return below.
                    default:
                        break;
                }
            }

            // Reached for items that are not ICOUPotItem, such as a plain string, and for
            // unmatched item types; the result is null.
            return null;
        }
    }
}
