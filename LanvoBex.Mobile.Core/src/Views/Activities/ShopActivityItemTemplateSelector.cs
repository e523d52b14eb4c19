using LanvoBex.Mobile.Core.ViewModels.Activities;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Activities
{
    /// <summary>
    /// Picks the card of a product-line group on the shop activity page: the promoter group
    /// ("促销员"), the long-time promotions, or an ordinary product line.
    /// </summary>
    public class ShopActivityItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate DefaultTemplate { get; set; }

        public DataTemplate PromotionTemplate { get; set; }

        public DataTemplate OtherTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is ShopActivityGroupModel group)
            {
                if (group.ProductLineName == "促销员")
                    return PromotionTemplate;
                if (group.IsLongTimePromotion)
                    return OtherTemplate;
            }
            return DefaultTemplate;
        }
    }
}
