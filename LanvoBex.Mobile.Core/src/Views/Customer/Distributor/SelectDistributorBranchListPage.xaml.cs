using System;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Data.Models.Customer.Distributor;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Distributor
{
    /// <summary>
    /// Searchable list of distributor branches (户头); the branch selectBranchId shows as picked.
    /// A tap on another branch hands it to the callback and closes the page.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectDistributorBranchListPage : ToolbarPage
    {
        public SelectDistributorBranchListPage(long selectBranchId, Action<DistributorBranchResultDto> selectCallback)
        {
            InitializeComponent();
            viewModel.SelectDistributorBranchCallback = async branch =>
            {
                selectCallback?.Invoke(branch);
                await NavigationHelper.PopPageAsync();
            };
            viewModel.Init(selectBranchId);
        }
    }
}
