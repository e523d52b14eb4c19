/*
 * Gives the page a parameterless constructor that only builds its XAML-defined layout.
 */
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Views.VisitActive;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    public partial class CKAVisitOrActionListPage : BasePage
    {
        public CKAVisitOrActionListPage()
        {
            // Must run first, since named XAML elements stay null until the layout is loaded here.
            InitializeComponent();
        }
    }
}
