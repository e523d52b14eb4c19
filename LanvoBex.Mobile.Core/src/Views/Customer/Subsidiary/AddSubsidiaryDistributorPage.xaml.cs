/*
 * Code-behind for a page that initialises its view model with a subsidiary customer id and, when
 * the view model reports a successful commit, runs the caller's optional callback and then pops
 * itself.
 */
using LanvoBex.Mobile.Core.Helpers;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Subsidiary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddSubsidiaryDistributorPage

    {
        public AddSubsidiaryDistributorPage(long subsidiaryCustomerId, System.Action succeedCallback = null)
        {
            InitializeComponent();
            viewModel.Init(subsidiaryCustomerId);
            viewModel.CommitSuceedCallback = async () =>
            {
                // The callback runs before the pop and is skipped when null, so only navigation
                // happens then.
                succeedCallback?.Invoke();
                await NavigationHelper.PopPageAsync();
            };
        }
    }
}
