/*
 * Code-behind exposing the view's XAML-named list through a public field.
 */
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder.SubViews
{
    public partial class WarningContentView : ContentView
    {
        public ListView ListView;

        public WarningContentView()
        {
            InitializeComponent();
            // Set after InitializeComponent creates listView.
            ListView = listView;
        }
    }
}
