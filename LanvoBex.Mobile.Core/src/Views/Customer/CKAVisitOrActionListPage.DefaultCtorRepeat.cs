/*
 * Gives the page a parameterless constructor that only builds its XAML-defined layout, compiled
 * ahead of time by the attribute.
 */
using Refit;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.CommunityToolkit.Extensions;
using LanvoBex.Mobile.Printer;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CKAVisitOrActionListPage : BasePage
    {
        public CKAVisitOrActionListPage()
        {
            // Creates the elements declared in the page's XAML; they stay null until this call
            // runs.
            InitializeComponent();
        }
    }
}
