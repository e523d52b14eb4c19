/*
 * Adds barcode scanning to the visit plan list page. The scan button asks for camera permission
 * and pushes one reusable scanner page. Its result handler pops that page, matches the scanned
 * text against the view model's customers, and opens the matching customer's detail page or shows
 * an alert. The page also passes search text and list taps to the view model.
 */
using System.Diagnostics;
using System.Threading.Tasks;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.ViewModels.VisitPlan;
using Plugin.Permissions.Abstractions;
using Xamarin.Forms;
using ZXing.Net.Mobile.Forms;

namespace LanvoBex.Mobile.Core.Views.VisitPlan
{
	public partial class VisitPlanListPage
	{
		/// <summary>
		/// Built once in the constructor and pushed on every scan, so IsAnalyzing is switched on
		/// and off rather than a new page being made.
		/// </summary>
		private readonly ZXingScannerPage scanPage;

		public VisitPlanListPage()
		{
			InitializeComponent();

			scanPage = new ZXingScannerPage
			{
				DefaultOverlayTopText    = "please_align_the_barcode_within_the_marked_area".Localize(),
				DefaultOverlayBottomText = "white_balance_will_be_calibrated_automatically".Localize()
			};
			scanPage.OnScanResult += result =>
			{
				// Results may arrive off the UI thread, so navigation and dialogs run on the main
				// thread; analysing stops first so one barcode does not trigger repeated pops.
				Device.BeginInvokeOnMainThread(async () =>
				{
					scanPage.IsAnalyzing = false;
					await Navigation.PopAsync();

					var userDialogs = UserDialogs.Instance;
					if (result == null)
					{
						await userDialogs.AlertAsync("can_not_scan_barcode_please_try_again".Localize());
						return;
					}

					var barCode = result.Text;
					// A customer matches when its id appears anywhere in the scanned text,
					// ignoring case.
					var customer = ((VisitPlanListViewModel) BindingContext).Customers.Find(it => barCode.Contains(it.CustomerId, System.StringComparison.OrdinalIgnoreCase));
					if (customer == null)
					{
						await userDialogs.AlertAsync("this_customer_is_not_in_your_visit_schedule".Localize());
						return;
					}

					var vm = new VisitPlanDetailViewModel(customer, ((VisitPlanListViewModel) BindingContext).Pjp).WithNavigation(this);
					await PushWithLoadingAsync(new VisitPlanDetailPage(vm));
				});
			};
		}

		protected override async void OnAppearing() {
			await Task.Delay(500);
			base.OnAppearing();
		}

		private void SearchBar_TextChanged(object sender, Xamarin.Forms.TextChangedEventArgs e)
		{
			((VisitPlanListViewModel) BindingContext).Load(((SearchBar) sender)?.Text);
		}

		private void lstCustomerList_ItemTapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
		{
			if (lstCustomerList.SelectedItem == null)
				return;

			( BindingContext as VisitPlanListViewModel )?.SaveCustomerNavigation((( VisitPlanListViewModel ) this.BindingContext).Customers.IndexOf(lstCustomerList.SelectedItem) );
			// Clearing the selection lets a second tap on the same customer raise ItemTapped
			// again.
			this.lstCustomerList.SelectedItem = null;
		}

		private async void ImgScanQR_Clicked(object sender, System.EventArgs e)
		{
			var permissionStatus = await FlexibleDependencyResolver.Get<IPermissionProvider>().RequestCameraPermissionAsync();
			// Without granted permission the scanner is never opened; only a debug line is
			// written.
			if (permissionStatus != PermissionStatus.Granted)
			{
				Debug.WriteLine("Permission not granted");
				return;
			}

			scanPage.IsAnalyzing = true;
			await Navigation.PushAsync(scanPage);
		}

	}
}
