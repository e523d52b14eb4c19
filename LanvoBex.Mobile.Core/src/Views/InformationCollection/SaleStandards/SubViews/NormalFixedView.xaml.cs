/*
 * A StackLayout whose content comes from compiled XAML, exposing its inner Container layout to
 * other code.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.InformationCollection.SaleStandards.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NormalFixedView : StackLayout
    {
        public NormalFixedView()
        {
            // Loads the XAML; named elements such as Container are assigned here.
            InitializeComponent();
        }

        public StackLayout ContainerLayout
        {
            get
            {
                return Container;
            }
        }
    }
}
