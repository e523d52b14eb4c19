/*
 * Shows a localized confirmation alert about destroying an order, using the base alert page.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Localizations;

namespace LanvoBex.Mobile.Core.Views.Bills.Common
{
    public class OrderDestroyPopupPage : AlertMessagePage
    {
        /// <summary>
        /// The order name is inserted into the localized confirmation message through
        /// string.Format.
        /// </summary>
        public OrderDestroyPopupPage(string orderName)
            : base(Resource.OrderDestroy, string.Format(Resource.IsConfimDestoryOrder, orderName), true)
        {
        }
    }
}
