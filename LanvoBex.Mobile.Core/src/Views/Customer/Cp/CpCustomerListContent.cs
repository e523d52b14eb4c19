/*
 * A ContentView subclass whose constructor sets no content or state.
 */
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp
{
    public class CpCustomerListContent : ContentView
    {
        public CpCustomerListContent()
        {
        }
    }
}
