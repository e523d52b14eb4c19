/*
 * Lets the user commit a commerce customer record: the constructor hands an optional existing
 * record to the view model, and the commit button awaits the view model's commit, then runs the
 * optional callback and leaves the page only when the commit reports success.
 */
using System;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.KeyAccount.Commerce;
using LanvoBex.Mobile.Core.Views.KeyAccount;
using LanvoBex.Mobile.Data.Models.KeyAccount.Commerce;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.KeyAccount.ECommerce
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateOrUpdateECommercePage : ToolbarPage
    {
        private Action _commitSuccessCallback;

        public CreateOrUpdateECommercePage(CommerceCustomerDto updated = null, Action commitSuccessCallback = null)
		{
			InitializeComponent();

            _commitSuccessCallback = commitSuccessCallback;

            viewModel.Init(updated);
        }

        private async void CommitButton_Clicked(object sender, EventArgs e)
        {
            // A false result keeps the page open and skips the callback.
            if (await viewModel.CommitTaskAsync())
            {
                _commitSuccessCallback?.Invoke();
                await NavigationHelper.PopPageAsync();
            }
        }
    }
}
