using LanvoBex.Mobile.Core.Controls;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.KeyAccount
{
    /// <summary>
    /// Picks the template of a list form row (IListItemControl) by its ItemType.
    /// </summary>
    public class ListItemControlTemplateSelector : DataTemplateSelector
    {
        public DataTemplate MultiSectionsTemplate { get; set; }

        public DataTemplate SelectorTemplate { get; set; }

        public DataTemplate InputEntryTemplate { get; set; }

        public DataTemplate AddPhotoTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            switch ((item as IListItemControl)?.ItemType)
            {
                case ItemControlType.MultiSections:
                    return MultiSectionsTemplate;
                case ItemControlType.Selector:
                    return SelectorTemplate;
                case ItemControlType.AddPhoto:
                    return AddPhotoTemplate;
                default:
                    return InputEntryTemplate;
            }
        }
    }
}
