/*
 * Shows a sedo list for one customer, using an online view model for subsidiary customers and an
 * offline one otherwise. The view model gets the tab view model before InitializeComponent and
 * then becomes the binding context. A lifecycle effect cancels the view model's activities when
 * the view unloads.
 */
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using Refit;
using Rg.Plugins.Popup.Extensions;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.ViewModels.PersonOrder;
using LanvoBex.Mobile.Core.ViewModels.Common;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.Extensions;
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core.Views.Bills.Sedo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerSedoListPage : ContentView
    {
        public CustomerSedoListPage(TabViewModel tabViewModel, long? customerId, bool isSubsidiaryCustomer = false, CreatOrderConfig config = null)
        {
            // Any of three signals picks online: the flag, a Subsidiary customer type, or
            // IsSubsidiaryCustomer being true. With a null config only the flag counts, so (false,
            // null) picks offline.
            if (isSubsidiaryCustomer || (config?.CustomerType == BusinessCustomerType.Subsidiary || config?.IsSubsidiaryCustomer == true))
            {
                viewModel = new OnlineSedoListViewModel(customerId, isSubsidiaryCustomer, config);
            }
            else
            {
                viewModel = new OfflineSedoListViewModel(customerId, isSubsidiaryCustomer, config);
            }
            viewModel.TabViewModel = tabViewModel;

            InitializeComponent();
            BindingContext = viewModel;
            // Content gets the same context explicitly once InitializeComponent has built it.
            Content.BindingContext = this.BindingContext;
            var lifeCycleEffect = new LifecycleEffect();
            lifeCycleEffect.Loaded += OnLoaded;
            lifeCycleEffect.Unloaded += OnUnloaded;
            this.Effects.Add(lifeCycleEffect);

        }

        private void OnLoaded(object sender, EventArgs e)
        {

        }

        private void OnUnloaded(object sender, EventArgs e)
        {
            // Unloading cancels the view model's work, and loading does nothing.
            viewModel.CancelActivities();
        }

        private SedoListViewModel viewModel;
    }
}
