/*
 * A compiled-XAML content view that exposes its XAML-named Container stack layout to outside code.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.InformationCollection.SaleStandards.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MerchandisingView : ContentView
    {
        public MerchandisingView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the Container field that InitializeComponent fills from the XAML.
        /// </summary>
        public StackLayout ContainerLayout => Container;
    }
}
