/*
 * Builds the page around a supplied view model, used as its binding context and kept in
 * _viewModel.
 */
using LanvoBex.Mobile.Core.ViewModels.Customer;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
	public partial class CKAVisitOrActionListPage
	{

		public CKAVisitOrActionListPage(CKAVisitOrActionListViewModel viewModel)
		{
			InitializeComponent();

			BindingContext = _viewModel = viewModel;
		}
	}
}
