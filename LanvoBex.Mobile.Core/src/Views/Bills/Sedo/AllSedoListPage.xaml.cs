/*
 * Shows a sedo list whose view model comes from the binding context that InitializeComponent
 * creates, and hands it the tab view model.
 */
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using Refit;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.ViewModels.PersonOrder;

namespace LanvoBex.Mobile.Core.Views.Bills.Sedo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AllSedoListPage : ContentView
    {
        public SedoListViewModel ViewModel { get; }
        /// <summary>
        /// This writes straight through to ViewModel, so it needs a non-null ViewModel.
        /// </summary>
        public ILandscapeControl LandscapeControl { set => ViewModel.LandscapeControl = value; }


        public AllSedoListPage(TabViewModel tabViewModel)
        {
            InitializeComponent();
            // If the XAML context is not a SedoListViewModel, ViewModel stays null and the tab
            // view model is not attached.
            this.ViewModel = this.BindingContext as SedoListViewModel;
            if (this.ViewModel != null)
                this.ViewModel.TabViewModel = tabViewModel;
        }

       

        protected override void OnParentSet()
        {
            base.OnParentSet();
        }
    }
}
