/*
 * Builds the item template for a tab strip. Each tab is a three-row grid: the middle row holds a
 * title and the bottom row holds a small indicator bar, both bound to the item's TabTitle and
 * IsActive properties. The converters and indicator color are fetched by key through
 * LookupResource, which checks the view's own resources before the application's.
 */
namespace LanvoBex.Mobile.Core.Views.Customer.Cp.DailyChemical
{
    using LanvoBex.Mobile.Core.Extensions;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class DailyChemicalCpCustomerListView : ContentView
    {
        DataTemplate CreateTabItemTemplate()
        {
            // The factory lambda runs for each realized tab, so every tab gets its own grid, label
            // and bar.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    RowSpacing = 0,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // The fixed 12-unit top row offsets the title, and the 3-unit bottom row matches
                // the indicator's height.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(12) });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(3) });

                // Calls the extension directly, outside XAML, with no service provider, and casts
                // its result to the font size.
                IMarkupExtension zoom = new AutoZoomExtension { Value = "16" };
                var title = new Label
                {
                    FontSize = (double)zoom.ProvideValue(null),
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Start
                };
                Grid.SetRow(title, 1);
                title.SetBinding(Label.TextProperty, "TabTitle");
                // If the key is not found, the as-cast gives null and the binding has no
                // converter.
                title.SetBinding(Label.TextColorProperty,
                    new Binding("IsActive", converter: LookupResource("TabTextColorConverter") as IValueConverter));
                title.SetBinding(Label.FontAttributesProperty,
                    new Binding("IsActive", converter: LookupResource("TabFontAttributeConverter") as IValueConverter));
                grid.Children.Add(title);

                var indicator = new BoxView
                {
                    CornerRadius = 2,
                    HeightRequest = 3,
                    WidthRequest = 40,
                    HorizontalOptions = LayoutOptions.Center,
                    Color = (Color)LookupResource("PrimaryColor")
                };
                Grid.SetRow(indicator, 2);
                // The bar shows only while IsActive is true.
                indicator.SetBinding(VisualElement.IsVisibleProperty, "IsActive");
                grid.Children.Add(indicator);

                return grid;
            });
        }

        object LookupResource(string key)
        {
            // View-level resources take precedence, and on a miss the application dictionary is
            // tried.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            // Reached when neither dictionary holds the key.
            return null;
        }
    }
}
