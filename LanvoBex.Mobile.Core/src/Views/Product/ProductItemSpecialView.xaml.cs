/*
 * Shows a product's units in a bindable layout and passes each unit row's events to that row's
 * ProductUnitViewModel. A ProductItem set as binding context is replaced by its Product, so the
 * rows bind to the product. Price taps run the unit's price-change command, and quantity entry
 * focus changes go to the unit.
 */
using System;
using LanvoBex.Mobile.Core.ViewModels.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Product
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductItemSpecialView : ContentView
    {
        public ProductItemSpecialView()
        {
            // UnitsLayout is assigned inside InitializeComponent, so the item template can only be
            // set after this call.
            InitializeComponent();
            // A unit's row: its name, price, and the quantity with its - and + (ProductUnitViewModel).
            BindableLayout.SetItemTemplate(UnitsLayout, new DataTemplate(LoadItemTemplate));
        }

        /// <summary>
        /// Defaults to true (a unit's quantity is changed in its row) and binds two-way, so a change
        /// made through the view flows back to the bound source.
        /// </summary>
        public static readonly BindableProperty IsQuantityChangeEnabledProperty =
          BindableProperty.Create(nameof(IsQuantityChangeEnabled), typeof(bool), typeof(ProductItemSpecialView), true, BindingMode.TwoWay);

        public bool IsQuantityChangeEnabled
        {
            get { return (bool)GetValue(IsQuantityChangeEnabledProperty); }
            set { SetValue(IsQuantityChangeEnabledProperty, value); }
        }

        protected override void OnBindingContextChanged()
        {
            // Setting BindingContext here raises this method again with the Product, and that
            // second pass reaches base, so children never bind to the ProductItem itself; a null
            // Product reaches base as a null context.
            if (BindingContext is ProductItem productItem)
            {
                // 提供原畫面處理資料
                this.BindingContext = productItem.Product;
                return;
            }

            base.OnBindingContextChanged();
        }

        private async void PriceSetClicked(object sender, EventArgs e)
        {
            // The command runs only for a unit row whose unit is not of the target bound type; any
            // other sender or context is ignored.
            if (!(sender is View view && view.BindingContext is ProductUnitViewModel viewModel && !viewModel.IsTargetBoundType))
            {
                return;
            }

            viewModel.ChangePriceCommand?.Execute(null);
        }

        private void QuantityFocused(object sender, FocusEventArgs e)
        {
            // Only Entry senders bound to a unit forward focus to it.
            if (sender is Entry entry)
            {
                if (entry.BindingContext is ProductUnitViewModel viewModel)
                {
                    viewModel.QuantityFocus();
                }
            }
        }

        private void QuantityUnFocused(object sender, FocusEventArgs e)
        {
            if (sender is Entry entry)
            {
                if (entry.BindingContext is ProductUnitViewModel viewModel)
                {
                    viewModel.QuantityUnFocus();
                }
            }
        }
    }
}
