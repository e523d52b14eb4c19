/*
 * An empty ContentView subclass adding nothing beyond a default constructor.
 */
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Product
{
    public class ProductContentView : ContentView
    {
        public ProductContentView()
        {
        }
    }
}
