/*
 * Builds the sales product-list pages. A shared base page builds the template for secondary
 * category rows in code. A generic subclass connects a view model to the page. Constructor
 * arguments are stored until the ViewModel property is set. At that point they are copied into the
 * view model, the view model becomes the binding context, and its asynchronous initialization
 * starts. Appearing and disappearing call Unfrezee and Frezee on the view model, so a view model
 * must be assigned before the page is shown. ProductListPage is the concrete page and assigns a
 * new ProductListViewModel in its constructor.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.ViewModels.Sales;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Views.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using System;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Sales
{
    public partial class ProductListBasePage : BasePage
    {
        protected DataTemplate CreateSecondaryCategoryTemplate()
        {
            // Each rendered item gets its own grid. The tap command binds to that item's
            // SelectCommand, so the item's binding context decides what a tap does.
            return new DataTemplate(() =>
            {
                var grid = new Grid { HeightRequest = 36d };

                var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                tap.SetBinding(TapGestureRecognizer.CommandProperty, "SelectCommand");
                grid.GestureRecognizers.Add(tap);

                var nameLabel = new Label
                {
                    Style = (Style)FindStaticResource("SecondaryCategoryLabelNormalStyle")
                };
                nameLabel.SetBinding(Label.TextProperty, "Name");
                // While the item's IsSelected matches True, the label uses the active style.
                // Otherwise it falls back to the normal style set above.
                var selectedTrigger = new DataTrigger(typeof(Label))
                {
                    Binding = new Binding("IsSelected"),
                    Value = "True"
                };
                selectedTrigger.Setters.Add(new Setter
                {
                    Property = VisualElement.StyleProperty,
                    Value = FindStaticResource("SecondaryCategoryLabelActiveStyle")
                });
                nameLabel.Triggers.Add(selectedTrigger);
                grid.Children.Add(nameLabel);

                // The badge shows SelectedProductCount. Its visibility goes through the
                // NumberGreaterThanConverter resource with parameter 0.
                var countBadge = new AvatarView
                {
                    Size = 14d,
                    FontSize = (double)((IMarkupExtension)new AutoZoomExtension { Value = "12" }).ProvideValue(null),
                    Color = Color.Red,
                    TextColor = Color.White,
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Start,
                    Margin = new Thickness(0d, 0d, 2d, 0d)
                };
                countBadge.SetValue(AvatarView.CornerRadiusProperty, 6.5);
                countBadge.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("SelectedProductCount",
                        converter: (IValueConverter)FindStaticResource("NumberGreaterThanConverter"),
                        converterParameter: "0"));
                countBadge.SetBinding(AvatarView.TextProperty, "SelectedProductCount");
                grid.Children.Add(countBadge);

                return grid;
            });
        }

        /// <summary>
        /// Page resources are searched before application resources. If neither has the key, the
        /// result is null, so the Style cast and converter above would receive null.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }
            return null;
        }
    }

    public class ProductListBasePage<VM> : ProductListBasePage
    where VM : ViewModels.Bills.Common.ProductListBaseViewModel
    {
        VM _viewmodel;
        private bool _isLocal;
        private bool _isModal;
        private ViewModels.Common.BillConfig _billConfig;
        private OrderItemType _itemType;
        public ProductListBasePage(bool isLocal, bool isModal = false,
            OrderItemType type = OrderItemType.Product,
             ViewModels.Common.BillConfig billConfig = null) : base()
        {
            _isLocal = isLocal;
            _isModal = isModal;
            _billConfig = billConfig;
            _itemType = type;
        }
        public VM ViewModel
        {
            get => _viewmodel;
            set
            {
                _viewmodel = value;
                OnViewModelSet();
            }
        }

        /// <summary>
        /// Assigning null returns early and leaves the previous BindingContext in place. BillConfig
        /// is only overwritten when the page received one, so otherwise the view model keeps its
        /// own value.
        /// </summary>
        protected virtual void OnViewModelSet()
        {
            if (ViewModel == null)
            {
                return;
            }
            BindingContext = ViewModel;

            _viewmodel.IsLocal = _isLocal;
            _viewmodel.IsModal = _isModal;

            if (_billConfig != null)
            {
                _viewmodel.BillConfig = _billConfig;
            }
            _viewmodel.ItemType = _itemType;

            Init();
        }

        /// <summary>
        /// Because this method is async void, OnViewModelSet returns before Initialize completes.
        /// The page can therefore appear while initialization is still running.
        /// </summary>
        private async void Init()
        {
            await _viewmodel.Initialize();
        }

        protected override void OnAppearing()
        {
            // Unfrezee runs before the base handler. Frezee in OnDisappearing mirrors it.
            _viewmodel.Unfrezee();
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            _viewmodel.Frezee();
            base.OnDisappearing();
        }
    }


    public class ProductListPage : ProductListBasePage<ViewModels.Sales.ProductListViewModel>
    {
        public ProductListPage(bool isLocal, bool isModal = false,
            OrderItemType type = OrderItemType.Product,
            ViewModels.Common.BillConfig billConfig = null) : base(isLocal, isModal, type, billConfig)
        {
            // Assigning through the property runs OnViewModelSet, which applies the arguments the
            // base constructor stored.
            ViewModel = new ProductListViewModel();
        }
    }
}
