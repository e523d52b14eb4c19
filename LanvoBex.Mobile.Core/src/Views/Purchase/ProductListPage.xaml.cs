/*
 * A Xamarin.Forms page that lists products for purchase. Its XAML supplies the view model, and the
 * constructor configures that view model and then starts its asynchronous initialization.
 * Lifecycle overrides pause or resume the view model as the page hides or shows, and dispose it
 * when the page is removed. Tap handlers keep a tooltip on only the latest tapped unit frame.
 */
using System;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Effects;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Purchase;
using LanvoBex.Mobile.Data.Models.Sedo;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Purchase
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductListPage : ContentPage
    {
        private readonly ProductListViewModel _viewmodel;
        private double _lastHeight = 0;
        private ProductItemViewModel _lastPickedItem;
        public event EventHandler Unloaded;
        public ProductListPage(bool isLocal, long customerId, long distributorId, long branchId, bool isModal = false, OrderItemType type = OrderItemType.Normal, Action backCallback = null, BillConfig billConfig = null)
        {
            InitializeComponent();
            // InitializeComponent must run first because the XAML creates the view model; the cast
            // throws if the binding context is of another type.
            _viewmodel = (ProductListViewModel)BindingContext;
            _viewmodel.IsLocal = isLocal;
            _viewmodel.CustomerId = customerId;
            _viewmodel.DistributorId = distributorId;
            _viewmodel.BranchId = branchId;
            _viewmodel.IsModal = isModal;
            _viewmodel.ItemType = type;

            if(billConfig != null)
            {
                _viewmodel.BillConfig = billConfig;
            }
            
            if(backCallback != null)
            {
                // Runs the callback every time the event fires, and this anonymous handler stays
                // attached for the view model's lifetime.
                _viewmodel.DetailPagePoped += delegate { backCallback(); };
            }

            // Init is async void, so the constructor returns before Initialize finishes.
            Init();
        }

        private Frame lastTappedUnit;
        private void OnUnitTapped(object sender, EventArgs args)
        {
            if(lastTappedUnit != null)
            {
                // Tapping the same frame again only shows its tooltip again.
                if(lastTappedUnit == sender)
                {
                    TooltipEffect.SetTooltipVisible(lastTappedUnit, true);
                    return;
                }

                if (TooltipEffect.GetHasTooltip(lastTappedUnit))
                {
                    // Switching HasTooltip off and back on resets the previous frame's tooltip
                    // effect before a new frame becomes current.
                    TooltipEffect.SetHasTooltip(lastTappedUnit, false);
                    TooltipEffect.SetHasTooltip(lastTappedUnit, true);
                }  
            }
            
            // A sender that is not a Frame leaves this null.
            lastTappedUnit = sender as Frame;
            TooltipEffect.SetTooltipVisible(lastTappedUnit, true);
        }

        private void ViewCellElementTapped(object sender, EventArgs args)
        {
        }
        private void IsSelectedChanged(object sender, EventArgs args)
        {
            ViewCell viewCell = sender as ProductItemViewCell;

            // Makes the list measure the row again, since a change in selection can change the
            // cell's height.
            viewCell?.ForceUpdateSize();
        }

        /// <summary>
        /// Walks up the Parent chain and returns the first ViewCell, or null when it reaches the
        /// root.
        /// </summary>
        private static ViewCell GetViewCell(Element element)
        {
            if (element is null)
            {
                return null;
            }

            if(element is ViewCell viewCell)
            {
                return viewCell;
            }

            return GetViewCell(element.Parent);
        }

        private void ContentSizeChanged(object sender, EventArgs e)
        {
        }

        protected override void OnParentSet()
        {
            // A null parent means the page was removed, so the view model is disposed then.
            if(Parent == null)
            {
                _viewmodel?.Dispose();
            }

            base.OnParentSet();
        }

        protected override void OnAppearing()
        {
            _viewmodel.Unfrezee();
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            _viewmodel.Frezee();
            base.OnDisappearing();
        }

        private async void Init()
        {
            await _viewmodel.Initialize();
        }

        private void HandlePageUnloaded(object sender, EventArgs args)
        {
            Unloaded?.Invoke(this, args);
        }
    }
}
