/*
 * Builds a page for one customer, storing the customer's id and name together as
 * OnPageCreateCommandParameter before loading the page's compiled XAML.
 */
using LanvoBex.Mobile.Component.Behaviors;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Controls.AddPhoto;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.ViewModels.KeyAccount;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.KeyAccount
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FillinSalesStorePage : ToolbarPage
    {
        public FillinSalesStorePage(long customerId, string customerName)
        {
            // The tuple holds the id first and the name second; neither is checked here, so a null
            // or empty name passes through unchanged.
            OnPageCreateCommandParameter = (customerId, customerName);
            InitializeComponent();
        }
    }
}
