/*
 * Defines a compiled-XAML content view that hands out the StackLayout named Container from its
 * markup through a read-only property.
 */
namespace LanvoBex.Mobile.Core.Views.InformationCollection.SaleStandards.SubViews
{
    using System.ComponentModel;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailSkuView : ContentView
    {
        public DetailSkuView()
        {
            InitializeComponent();
        }

        public StackLayout ContainerLayout
        {
            get
            {
                // Returns the live layout, so callers that change its children change what this
                // view shows.
                return this.Container;
            }
        }
    }
}
