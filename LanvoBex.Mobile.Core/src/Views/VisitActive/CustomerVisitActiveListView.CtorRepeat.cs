/*
 * Builds a Grid-based view whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.VisitActive
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerVisitActiveListView : Grid
    {
        public CustomerVisitActiveListView()
        {
            // Named XAML elements stay unset until this call creates them.
            InitializeComponent();
        }
    }
}
