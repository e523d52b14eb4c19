/*
 * Supplies the list template for divider rows, each shown as a DividerLayout inside a ViewCell.
 */
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    public partial class CKAVisitOrActionListPage : BasePage
    {
        private DataTemplate CreateDividerItemTemplate()
        {
            // The factory runs once per created row, so rows never share one DividerLayout
            // instance.
            return new DataTemplate(() => new ViewCell
            {
                View = new DividerLayout()
            });
        }
    }
}
