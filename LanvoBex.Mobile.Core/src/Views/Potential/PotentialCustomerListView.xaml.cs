using LanvoBex.Mobile.Core.ViewModels.Customer.Potential;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Potential
{
    /// <summary>
    /// 潜力客户 tab of the customer list; a tap opens the customer for editing.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PotentialCustomerListView : ContentView
    {
        public PotentialCustomerListView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each time the tab's view model is bound, its list reloads.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            (BindingContext as PotentialCustomerListViewModel)?.RefreshCommand?.Execute(null);
        }
    }
}
