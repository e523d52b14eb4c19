/*
 * Code-behind for a XAML-defined shell item deriving from MainShellItem, with its markup compiled
 * at build time.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views.Bills;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Core.Views.User;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Main
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VMainShellItem : MainShellItem
    {
        public VMainShellItem()
        {
            // Builds the children declared in the paired XAML, so they do not exist before this
            // call.
            InitializeComponent();
        }
    }
}
