/*
 * Sets up a Xamarin.Forms page for adding or editing a stock transfer. The constructors pass the
 * id, copy flag and title to the view model that the XAML supplies as binding context. OnAppearing
 * runs that view model's initialization until it finishes, and after that each added product
 * scrolls the frame's bottom into view.
 */
using System;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.ViewModels.Inventory;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Models.Inventory;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Inventory
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StockTransferEditPage : BasePage
    {
        private readonly StockTransferEditViewModel _viewmodel;
        private bool Initialized { get; set; } = false;

        public StockTransferEditPage(long id = 0, bool isCopy = true)
        {
            InitializeComponent();
            // InitializeComponent creates the binding context from the XAML, so this cast must
            // come after it.
            _viewmodel = (StockTransferEditViewModel)BindingContext;
            _viewmodel.Title = isCopy ? "新增移库单" : "编辑移库单";
            _viewmodel.Id = id;
            _viewmodel.IsCopy = isCopy;

            this._viewmodel.Products.CollectionChanged += async (sender, args) =>
            {
                // Products added during the initial load are ignored, because the completion
                // callback has not yet set Initialized.
                if (args.Action != System.Collections.Specialized.NotifyCollectionChangedAction.Add || !Initialized) return;

                // The delay gives layout time to update ProductFrame's size before it is measured.
                await Task.Delay(200);
                var offset = ProductFrame.Y + ProductFrame.Height + 20;
                if (DetectScrollNeeded(offset))
                {
                    // This scrolls so that offset lands at the viewport's bottom edge; for
                    // example, an offset of 900 with a height of 600 gives ScrollY 300.
                    await ScrollView.ScrollToAsync(0, offset - ScrollView.Height, true);
                };
            };

        }

        public StockTransferEditPage(StockTransferInfoDto dto, bool isCopy = true) : this(dto?.Id ?? 0, isCopy)
        {
            _viewmodel.Detail = dto;
        }

        private bool DetectScrollNeeded(double offset)
        {
            // Near the end of the content, within 10 units, the method always scrolls.
            if (ScrollView.Content.Height - ScrollView.ScrollY - ScrollView.Height < 10) return true;
            if (offset < ScrollView.ScrollY + ScrollView.Height) return false;

            // This line is reached only when offset is at or below the bottom edge, so it returns
            // false only when offset lies exactly on that edge.
            return offset < ScrollView.ScrollY || offset > ScrollView.ScrollY + ScrollView.Height;
        }

        protected override async void OnAppearing()
        {
            // Once initialized, later appearances skip reloading.
            if (Initialized) return;

            await _viewmodel.InitializeAsync(() =>
            {
                Initialized = true;
            });

        }
    }
}
