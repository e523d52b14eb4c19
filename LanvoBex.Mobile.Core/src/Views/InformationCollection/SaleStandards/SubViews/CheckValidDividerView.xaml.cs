/*
 * Code-behind for a divider view derived from Base.DividerLayout, with its XAML compiled at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.InformationCollection.SaleStandards.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckValidDividerView : Base.DividerLayout
    {
        public CheckValidDividerView()
        {
            // Builds the XAML-declared content, so named children are null until this runs.
            InitializeComponent();
        }
    }
}
