/*
 * A compiled-XAML content view that exposes its Container stack layout publicly.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.InformationCollection.SaleStandards.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShelfView : ContentView
    {
        /// <summary>
        /// Returns null until InitializeComponent has assigned the XAML-named Container field.
        /// </summary>
        public StackLayout ContainerLayout => Container;
        public ShelfView()
        {
            InitializeComponent();
        }
    }
}
