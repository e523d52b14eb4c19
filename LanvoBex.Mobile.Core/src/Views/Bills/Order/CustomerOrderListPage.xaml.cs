/*
 * Shows one customer's orders, with an online view model for subsidiary customers and an offline
 * one otherwise. The chosen view model is set as the binding context of both the view and its
 * content. A lifecycle effect attached after InitializeComponent cancels the view model's
 * activities when the view is unloaded, while its load handler does nothing.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.Effects;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.ViewModels.Bills.Order;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models.Customer;
namespace LanvoBex.Mobile.Core.Views.Bills.Order
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CustomerOrderListPage : ContentView
	{
		OrderListViewModel viewModel;
		public CustomerOrderListPage(TabViewModel tabViewModel, long customerId, bool isSubsidiaryCustomer = false, CreatOrderConfig config = null)
		{
			// The customer counts as subsidiary if the flag is set, if config's CustomerType is
			// Subsidiary, or if config.IsSubsidiaryCustomer is true. With a null config, only the
			// flag decides.
			if(isSubsidiaryCustomer || config != null && config.CustomerType == BusinessCustomerType.Subsidiary || config?.IsSubsidiaryCustomer == true)
            {
				viewModel = new OnlineOrderListViewModel(customerId, isSubsidiaryCustomer, config);
            }
			else
			{
				viewModel = new OfflineOrderListViewModel(customerId, isSubsidiaryCustomer, config);
			}
			viewModel.TabViewModel = tabViewModel;

			BindingContext = viewModel;
			
			InitializeComponent();
			Content.BindingContext = BindingContext;
			var effect = new LifecycleEffect();
			effect.Loaded += Loaded;
			effect.Unloaded += OnUnloaded;
			Effects.Add(effect);
		}
		private void OnUnloaded(object sender, EventArgs e)
        {
			viewModel.CancelActivities();
		}
		private void Loaded(object sender, EventArgs e)
        {
        }
	}
}
