/*
 * Shows the branch-office bill list for all customers. The view model is initialized without a
 * customer id or name and with the allocated flag false, then bound to the list.
 */
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.ViewModels.Bills.VirtualOrder;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.VirtualOrder
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AllVirtualOrderListView : ContentView
    {

        public AllVirtualOrderListView(TabViewModel tabViewModel)
        {
            InitializeComponent();
            // The tab view model is assigned before Init, so Init can already use it.
            ViewModel.TabViewModel = tabViewModel;
            ViewModel.Init(null, null, false);
            // Only the ListView gets the view model as its binding context, not the whole view.
            ListView.BindingContext = ViewModel;
        }





       
    }
}
