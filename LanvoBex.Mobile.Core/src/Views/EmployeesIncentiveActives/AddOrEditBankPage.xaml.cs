/*
 * A Xamarin.Forms page that binds to a bank add/edit view model built from a bank status, shows
 * that view model's contract HTML in a web view whenever the view model signals it, and turns the
 * hardware back button into a step-back while the view model is past its first step.
 */
using LanvoBex.Mobile.Core.ViewModels.EmployeesIncentiveActives;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.EmployeesIncentiveActives
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddOrEditBankPage : Base.BasePage
    {
        AddOrEditBankViewModel viewModel { get; set; }
        Action _refreshAction;
        public AddOrEditBankPage(BindBankStatus bankStatus, bool isAllowEdit = false, Action refreshAction = null)
        {
            InitializeComponent();
            this.BindingContext = viewModel = new AddOrEditBankViewModel(bankStatus);
            _refreshAction = refreshAction;
            this.viewModel.isAllowEdit = isAllowEdit;
            this.viewModel.RefreshAction = refreshAction;
            this.viewModel.initData();

            // The view model calls this to push its current HtmlText into the WebContentView.
            viewModel.GetContractAction = () =>
            {
               this.WebContentView.Source = new HtmlWebViewSource { Html = this.viewModel.HtmlText };
            };
        }
        /// <summary>
        /// Write-only; it hands the function straight to the view model's SignSuccessFunc.
        /// </summary>
        public Func<Task<bool>> SuccessFunc
        {
            set
            {
                viewModel.SignSuccessFunc = value;
            }
        }
        protected override bool OnBackButtonPressed()
        {
            // Past step 1, back runs the refresh callback and GobackCommand, then returns true so
            // the page stays open.
            if (viewModel.Step > 1)
            {
                _refreshAction?.Invoke();
                viewModel.GobackCommand.Execute(null);
                return true;
            }
            return base.OnBackButtonPressed();
        }
    }
}
