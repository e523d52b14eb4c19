/*
 * Builds the page listing a subsidiary customer's assigned customers, taking its view model from
 * the binding context and loading it with the given id.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Views.Main;

namespace LanvoBex.Mobile.Core.Views.Customer.Subsidiary
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AssignedCustomersListPage : BasePage
	{
		private AssignedCustomersListViewModel _viewModel;
		public AssignedCustomersListPage(long subsidiaryCustomerId, Action succeedCallback = null)
		{
			// Must run before the cast below, because the binding context is read only after the
			// page's XAML is loaded.
			InitializeComponent();
			// If the binding context is of another type, this cast throws InvalidCastException.
			_viewModel = (AssignedCustomersListViewModel)BindingContext;
			_viewModel.InitData(subsidiaryCustomerId);
		}
	}
}
