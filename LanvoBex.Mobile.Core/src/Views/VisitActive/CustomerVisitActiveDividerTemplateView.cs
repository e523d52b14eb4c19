using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.VisitActive
{
    /// <summary>
    /// The divider between the entries of a customer's visit and activity list.
    /// </summary>
    public class CustomerVisitActiveDividerTemplateView : ViewCell
    {
        public CustomerVisitActiveDividerTemplateView()
        {
            View = new DividerLayout();
        }
    }
}
