/*
 * Content view built from compiled XAML that exposes its Container stack layout through a
 * read-only property.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.InformationCollection.SaleStandards.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BreedsView : ContentView
    {
        public BreedsView()
        {
            // This must run before ContainerLayout is read, because it creates the XAML elements,
            // including Container.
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
