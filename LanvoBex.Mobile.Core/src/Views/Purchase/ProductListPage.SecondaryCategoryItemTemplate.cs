/*
 * Builds the item template for the secondary category list. Each item is a 36-unit grid whose tap
 * runs the item's SelectCommand. A name label switches to an active style while IsSelected
 * matches, and a red count badge shows SelectedProductCount. Styles and the converter come from
 * FindStaticResource, which checks page resources before application resources.
 */
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Core.ViewModels.Purchase;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using System.Collections.Generic;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Purchase
{
    public partial class ProductListPage : ContentPage
    {
        private DataTemplate CreateSecondaryCategoryItemTemplate()
        {
            // The factory runs for every item the list realizes, so each item gets its own grid,
            // gesture, trigger and badge, all bound to that item's BindingContext.
            return new DataTemplate(() =>
            {
                var grid = new Grid { HeightRequest = 36d };

                var tapGesture = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                // The path is relative to the item, so SelectCommand must exist on each category
                // item, not on the page's view model.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, "SelectCommand");
                grid.GestureRecognizers.Add(tapGesture);

                var nameLabel = new Label();
                nameLabel.SetBinding(Label.TextProperty, "Name");
                // Resources are looked up when each item is built, not when the template is
                // created, so a missing key surfaces at item creation.
                nameLabel.Style = (Style)FindStaticResource("SecondaryCategoryLabelNormalStyle");

                var selectedTrigger = new DataTrigger(typeof(Label))
                {
                    Binding = new Binding("IsSelected"),
                    Value = "True"
                };
                // While the trigger matches, this setter replaces the normal style; when it stops
                // matching, the label returns to the normal style.
                selectedTrigger.Setters.Add(new Setter
                {
                    Property = VisualElement.StyleProperty,
                    Value = FindStaticResource("SecondaryCategoryLabelActiveStyle")
                });
                nameLabel.Triggers.Add(selectedTrigger);
                grid.Children.Add(nameLabel);

                // The badge shares the grid's single cell with the label, and End/Start alignment
                // places it over the label's top-right corner.
                var countBadge = new AvatarView
                {
                    Size = 14d,
                    FontSize = 10d,
                    Color = Color.Red,
                    TextColor = Color.White,
                    CornerRadius = 6.5,
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Start,
                    Margin = new Thickness(0d, 0d, 2d, 0d)
                };
                countBadge.SetBinding(VisualElement.IsVisibleProperty, new Binding(
                    "SelectedProductCount",
                    converter: (IValueConverter)FindStaticResource("NumberGreaterThanConverter"),
                    converterParameter: "0"));
                countBadge.SetBinding(AvatarView.TextProperty, "SelectedProductCount");
                grid.Children.Add(countBadge);

                return grid;
            });
        }

        /// <summary>
        /// Page resources win over application resources with the same key; a key found in neither
        /// throws instead of returning null.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;

            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;

            throw new KeyNotFoundException($"StaticResource not found for key {key}");
        }
    }
}
