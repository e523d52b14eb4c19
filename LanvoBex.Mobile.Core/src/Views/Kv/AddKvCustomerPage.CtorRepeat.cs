/*
 * Constructs the page, whose XAML layout is compiled at build time.
 */
using LanvoBex.Mobile.Core.Controls;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Kv
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddKvCustomerPage : ToolbarPage
    {
        public AddKvCustomerPage()
        {
            // Builds the XAML-defined controls; skipping this call leaves the page empty.
            InitializeComponent();
        }
    }
}
