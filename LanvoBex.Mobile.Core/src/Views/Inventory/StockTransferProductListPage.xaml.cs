/*
 * Hosts a page bound to a StockTransferProductListViewModel built from the warehouse, company and
 * distributor values passed in. On load it awaits the view model's Initialize, then an optional
 * caller callback. On unload it awaits another optional callback. Appearing and disappearing call
 * Unfrezee and Frezee on the same view model.
 */
using System;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Inventory;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Inventory
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StockTransferProductListPage : ToolbarPage
    {
        private readonly StockTransferProductListViewModel _viewmodel;

        public Func<System.Threading.Tasks.Task> DisposedAction { get; set; }
        public Func<System.Threading.Tasks.Task> InitializedAction { get; set; }

        public StockTransferProductListPage(long warehouseId, string warehouseName, string warehouseType, long companyId, long distributorId) :
            base()
        {
            // The view model is created and made the binding context before InitializeComponent,
            // so it already exists when the page's XAML is built.
            BindingContext = _viewmodel = new StockTransferProductListViewModel(warehouseId, warehouseName, warehouseType, companyId, distributorId);

            InitializeComponent();
        }

        /// <summary>
        /// With no callback set, a completed task is awaited instead of null.
        /// </summary>
        async void HandlePageUnloaded(object sender, System.EventArgs e) => await (DisposedAction?.Invoke() ?? Task.CompletedTask);
        async void HandlePageLoaded(object sender, System.EventArgs e)
        {
            await _viewmodel.Initialize();
            // Runs only after the view model's Initialize has finished.
            await (InitializedAction?.Invoke() ?? Task.CompletedTask);
        }

        protected override void OnAppearing()
        {
            _viewmodel.Unfrezee();
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            // Paired with Unfrezee in OnAppearing, so leaving and returning switch the view model
            // back and forth.
            _viewmodel.Frezee();
            base.OnDisappearing();
        }
    }
}
