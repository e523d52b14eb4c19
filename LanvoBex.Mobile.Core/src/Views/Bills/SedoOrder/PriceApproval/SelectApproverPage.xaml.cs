/*
 * Popup for choosing approvers: the view model is seeded with the given user ids, commit passes
 * the view model's selected approvers to ApproversResult and then closes, and close pops without
 * calling back.
 */
using System.Collections.Generic;
using System.Linq;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder.PriceApproval;
using LanvoBex.Mobile.Stores.Entity;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;


namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder.PriceApproval
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectApproverPage : PopupPage
    {

        public SelectApproverPage(List<long> selectedUserIds)
        {
            InitializeComponent();

            viewModel.Init(selectedUserIds);
        }

        /// <summary>
        /// Must be set before a commit, because it is invoked directly.
        /// </summary>
        public System.Action<List<SsoUserEntity>> ApproversResult { get; set; }

        private void CommitClicked(object sender, System.EventArgs e)
        {
            List<SsoUserEntity> selectedApprovers = viewModel.SelectedApprovers;
            // A null or empty selection shows a toast and keeps the popup open, so the callback
            // never receives an empty list.
            if (selectedApprovers == null || !selectedApprovers.Any())
            {
                UserDialogs.Instance.Toast("请选择审批人");
                return;
            }

            ApproversResult(selectedApprovers);
            // The popup closes only after the callback has run.
            PopSelf();
        }

        private void CloseClicked(object sender, System.EventArgs e)
        {
            PopSelf();
        }

        private void PopSelf()
        {
            NavigationHelper.PopPopupAsync(this, true);
        }

    }
}
