/*
 * Builds the view from its compiled XAML, then gives the calendar input and collapse text view
 * their own binding contexts and routes date-filter button taps to BtnDateOnClick.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp.DailyChemical {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DailyChemicalCpCustomerListView : ContentView {
        public DailyChemicalCpCustomerListView() {
            // Must run first, since it creates the named XAML elements used below.
            InitializeComponent();

            CalendarCpDetailsInput.BindingContext = new CalendarComponentView();
            // The command passes the tapped button itself to the handler.
            this.BtnDateFilter.Command = new Command(() => this.BtnDateOnClick(this.BtnDateFilter));
            this.CollapseTextView.BindingContext = new CollapseTextComponentView {
                IsHiddenWidth = true,
            };
        }
    }
}
