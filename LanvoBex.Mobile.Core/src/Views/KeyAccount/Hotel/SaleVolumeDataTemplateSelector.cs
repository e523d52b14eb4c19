using LanvoBex.Mobile.Core.ViewModels.KeyAccount.Hotel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Template.KeyAccount
{
    /// <summary>
    /// Picks the template of a hotel sales volume row by its ItemType.
    /// </summary>
    public class SaleVolumeDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate HeaderTemplate { get; set; }

        public DataTemplate TableHeaderTemplate { get; set; }

        public DataTemplate RestruantTemplate { get; set; }

        public DataTemplate OtherTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            switch ((item as ISaleVolumeItem)?.ItemType)
            {
                case SaleVolumeItemType.Head:
                    return HeaderTemplate;
                case SaleVolumeItemType.TableHeader:
                    return TableHeaderTemplate;
                case SaleVolumeItemType.Restruant:
                    return RestruantTemplate;
                default:
                    return OtherTemplate;
            }
        }
    }
}
