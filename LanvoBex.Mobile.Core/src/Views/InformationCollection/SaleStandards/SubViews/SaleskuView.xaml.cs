/*
 * Code-behind for a content view whose XAML is compiled at build time and whose named stack layout
 * is exposed.
 */
using System.Reactive.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.InformationCollection.SaleStandards.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SaleskuView : ContentView
    {
        public SaleskuView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the Container element from the markup, which InitializeComponent sets in the
        /// constructor.
        /// </summary>
        public StackLayout ContainerLayout => Container;
    }
}
