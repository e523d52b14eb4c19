/*
 * Shows one chef's details by id, loaded through the page's view model, and lets the user dial the
 * chef's phone or open an edit page whose callback reloads these details.
 */
using System;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Cook;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.Controls;
using Xamarin.CommunityToolkit.UI.Views;

namespace LanvoBex.Mobile.Core.Views.Cook
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChefDetailPage : ToolbarPage
    {
        public ChefDetailPage (long id)
		{
			InitializeComponent ();
            viewModel.InitAsync(id);
        }

        private void CallPhone_Tapped(object sender, EventArgs e)
        {
            // Empty or null numbers are skipped, so the dialer is never opened without a number.
            if (!string.IsNullOrEmpty(viewModel.PhoneNumber))
            {
                PhoneDialer.Open(viewModel.PhoneNumber);
            }
        }
        private async void Edit_Tapped(object sender, EventArgs e)
        {
            // The callback refreshes this page's view model once the edit page calls it.
            await  NavigationHelper.PushPageAsync<CreateOrUpdateChefPage>(new CreateOrUpdateChefPage(viewModel.ChefDetail,()=> { viewModel.RefreshAsync(); }) {Title="厨师详情" });
        }
    }
}
