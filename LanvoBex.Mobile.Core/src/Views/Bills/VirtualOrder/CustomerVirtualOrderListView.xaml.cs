/*
 * Shows the branch-office bill list for a single subsidiary customer. It loads that customer's
 * data into the view model only when the view model has no grouped orders yet.
 */
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.ViewModels.Bills.VirtualOrder;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.VirtualOrder
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerVirtualOrderListView : ContentView
    {

        public CustomerVirtualOrderListView(TabViewModel tabViewModel, long subsidiaryCustomerId, string customerName, bool isAllocated)
        {
            InitializeComponent();
            // The tab view model is assigned before the GroupOrders check and Init.
            this.viewModel.TabViewModel = tabViewModel;
            // When GroupOrders already holds entries, Init is skipped, so the id, name and
            // allocated flag passed to this constructor are not applied.
            if (!this.viewModel.GroupOrders.Any())
            {
                this.viewModel.Init(subsidiaryCustomerId, customerName, isAllocated);
            }
            // Only the ListView gets the view model as its binding context.
            this.ListView.BindingContext = this.viewModel;
        }





       
    }
}
