/*
 * Code-behind for a compiled XAML content view; its constructor only loads the markup.
 */
using Xamarin.Forms;
using System.Xml.Serialization;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegionItemCell : ContentView
    {
        public RegionItemCell()
        {
            InitializeComponent();
        }
    }
}
