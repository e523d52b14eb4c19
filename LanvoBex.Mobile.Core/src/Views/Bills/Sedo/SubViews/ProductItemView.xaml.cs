/*
 * A content view whose layout comes entirely from its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.Sedo.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductItemView : ContentView
    {
        public ProductItemView()
        {
            // Without this call the view shows nothing.
            InitializeComponent();
        }
    }
}
