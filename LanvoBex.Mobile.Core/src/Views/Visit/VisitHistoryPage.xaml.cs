/*
 * Shows one customer's visit history by binding the page to a view model built from that
 * customer's id and type.
 */
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.ViewModels.Visit;
using LanvoBex.Mobile.Data.Models.Customer;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Visit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VisitHistoryPage : BasePage
    {
        public VisitHistoryPage(long customerId, BusinessCustomerType customerType)
        {
            InitializeComponent();
            // Each page instance gets its own view model.
            this.BindingContext = new VisitHistoryViewModel(customerId, customerType);
        }
    }
}
