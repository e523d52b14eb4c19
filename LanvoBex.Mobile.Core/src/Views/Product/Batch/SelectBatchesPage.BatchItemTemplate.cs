/*
 * Builds one batch row for the popup's list: a styled frame holding a three-column grid with a
 * bound name label, a fixed currency label and a bound price entry. Styles, colors and the
 * converter all come through FindResource. It searches parentValues in array order, then falls
 * back to the current application's resources.
 */
using LanvoBex.Mobile.Core.Controls;
using Rg.Plugins.Popup.Pages;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Product.Batch
{
    public partial class SelectBatchesPage : PopupPage
    {
        private sealed partial class BatchItemTemplate
        {
            /// <summary>
            /// Searched in array order; the first element whose resources hold the key supplies the
            /// value.
            /// </summary>
            internal object[] parentValues;

            internal SelectBatchesPage root;

            internal object LoadDataTemplate()
            {
                // Each call builds a fresh set of controls, so rows share no control instances.
                var frame = new Frame();
                frame.Style = (Style)FindResource("Style.Input.Frame");

                var grid = new Grid();
                // All three columns are Auto, so each sizes to its content and none stretches to
                // fill the row.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                var nameLabel = new Label
                {
                    FontSize = 14,
                    TextColor = (Color)FindResource("PrimaryColor"),
                    VerticalOptions = LayoutOptions.Center
                };
                nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
                grid.Children.Add(nameLabel);

                var currencyLabel = new Label
                {
                    Text = "¥",
                    TextColor = (Color)FindResource("TextColor666Gray"),
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(2, 0, 0, 0)
                };
                Grid.SetColumn(currencyLabel, 1);
                grid.Children.Add(currencyLabel);

                var priceEntry = new BorderlessEntry
                {
                    FontSize = 14
                };
                Grid.SetColumn(priceEntry, 2);
                priceEntry.TextColor = (Color)FindResource("TextColorDrak");
                // Read-only is the inverse of IsChangePriceEnabled: true makes the entry editable,
                // false locks it.
                priceEntry.SetBinding(InputView.IsReadOnlyProperty, new Binding("IsChangePriceEnabled", converter: (IValueConverter)FindResource("BooleanInverseConverter")));
                priceEntry.Placeholder = "请输入价格";
                priceEntry.SetBinding(Entry.TextProperty, new Binding("PriceText"));
                grid.Children.Add(priceEntry);

                frame.Content = grid;
                return frame;
            }

            private object FindResource(string key)
            {
                // When parentValues is null, the lookup goes straight to the application-wide
                // resources.
                if (parentValues != null)
                {
                    foreach (var parent in parentValues)
                    {
                        // An element without the key does not stop the search; the loop moves on
                        // to the next element.
                        if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
                            return value;
                        if (parent is Application application && application.Resources != null && application.Resources.TryGetValue(key, out var applicationValue))
                            return applicationValue;
                    }
                }

                // Null-conditional, so no current application just means the key is not found
                // here.
                var resources = Application.Current?.Resources;
                if (resources != null && resources.TryGetValue(key, out var currentValue))
                    return currentValue;

                // A key missing everywhere throws while the row is being built, instead of
                // returning null.
                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }
        }
    }
}
