/*
 * Builds one product row for the customer detail page entirely in code: a padded Frame holding a
 * two-row, four-column Grid with a photo, the product name, a price-times-quantity line, a gift
 * badge and a right-aligned amount. Every value comes from a binding, so the returned tree shows
 * data only once its BindingContext is set to a product item with ProdPhotoFullUrl, ProdName,
 * Price, Quantity, UnitName, IsGiven and Amount. Font sizes come from Zoom, and colors and the
 * photo converter from FindResource. FindResource searches parentValues first, so resources
 * defined there take precedence over application-level ones.
 */
#pragma warning disable RECS0108

using FFImageLoading.Cache;
using FFImageLoading.Forms;
using LanvoBex.Mobile.Core.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp {
    public partial class ConsumerGoodsCustomerDetailPage : global::LanvoBex.Mobile.Core.Views.Base.BasePage {

        private sealed partial class ProductItemTemplate {

            /// <summary>
            /// Creates a new, unshared element tree on each call and returns it as object.
            /// </summary>
            internal object LoadDataTemplate() {
                // A fixed 56x56 square that spans both grid rows; "IMAGE_PLACEHOLDER" is shown
                // both while the image loads and when loading fails.
                var photo = new CachedImage {
                    Aspect = Aspect.AspectFill,
                    CacheType = CacheType.All,
                    DownsampleToViewSize = true,
                    ErrorPlaceholder = "IMAGE_PLACEHOLDER",
                    HeightRequest = 56.0,
                    LoadingPlaceholder = "IMAGE_PLACEHOLDER",
                    VerticalOptions = LayoutOptions.Center,
                    WidthRequest = 56.0
                };
                Grid.SetRow(photo, 0);
                Grid.SetRowSpan(photo, 2);
                Grid.SetColumn(photo, 0);
                // The converter gets "IMAGE_PLACEHOLDER" as its parameter; if no
                // "PhotoPathConverter" resource exists, FindResource returns null and the binding
                // runs without a converter.
                photo.SetBinding(CachedImage.SourceProperty, new Binding("ProdPhotoFullUrl", converter: FindResource<IValueConverter>("PhotoPathConverter"), converterParameter: "IMAGE_PLACEHOLDER"));

                var nameLabel = new Label {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = Zoom("14"),
                    TextColor = FindResource<Color>("TextColorDrak")
                };
                Grid.SetColumn(nameLabel, 1);
                Grid.SetColumnSpan(nameLabel, 3);
                nameLabel.SetBinding(Label.TextProperty, new Binding("ProdName"));

                var priceSpan = new Span();
                // The custom format drops trailing zeros and keeps at most two decimals: 12.5
                // becomes "￥12.5", 3 becomes "￥3", and 0.456 becomes "￥0.46".
                priceSpan.SetBinding(Span.TextProperty, new Binding("Price", stringFormat: "{0:￥#0.##}"));
                var quantitySpan = new Span();
                quantitySpan.SetBinding(Span.TextProperty, new Binding("Quantity"));
                var unitSpan = new Span();
                unitSpan.SetBinding(Span.TextProperty, new Binding("UnitName"));
                var formattedString = new FormattedString();
                formattedString.Spans.Add(priceSpan);
                // The literal " x " separates price and quantity; quantity and unit follow with no
                // separator, so Price 12.5, Quantity 3 and UnitName "box" render as "￥12.5 x
                // 3box".
                formattedString.Spans.Add(new Span { Text = " x " });
                formattedString.Spans.Add(quantitySpan);
                formattedString.Spans.Add(unitSpan);

                var priceLabel = new Label {
                    FontSize = Zoom("14"),
                    TextColor = FindResource<Color>("TextColor666Gray"),
                    FormattedText = formattedString
                };
                Grid.SetRow(priceLabel, 1);
                Grid.SetColumn(priceLabel, 1);

                var giftFrame = new Frame {
                    Padding = new Thickness(0.0),
                    BackgroundColor = Color.Transparent,
                    BorderColor = Color.OrangeRed,
                    CornerRadius = 4f,
                    HasShadow = false,
                    VerticalOptions = LayoutOptions.Center,
                    Content = new Label {
                        Margin = new Thickness(3.0, 0.0),
                        FontSize = Zoom("11"),
                        Text = "赠品",
                        TextColor = Color.Red
                    }
                };
                Grid.SetRow(giftFrame, 1);
                Grid.SetColumn(giftFrame, 2);
                // The badge sits in row 1, column 2, between the price line and the amount, and is
                // hidden whenever IsGiven is false.
                giftFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsGiven"));

                // FillAndExpand together with End alignment pushes the amount text against the
                // right edge of the star column.
                var amountLabel = new Label {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = Zoom("14"),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.End,
                    TextColor = FindResource<Color>("PrimaryColor")
                };
                Grid.SetRow(amountLabel, 1);
                Grid.SetColumn(amountLabel, 3);
                amountLabel.SetBinding(Label.TextProperty, new Binding("Amount", stringFormat: "{0:￥#0.##}"));

                // Three Auto columns size to their content and the Star column takes the rest. The
                // name spans columns 1–3 in row 0, and row 1 holds the price, the badge and the
                // amount.
                var grid = new Grid {
                    ColumnDefinitions = {
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Star }
                    },
                    ColumnSpacing = 10.0,
                    RowDefinitions = {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto }
                    },
                    RowSpacing = 14.0
                };
                // Row and column positions were set through the attached Grid properties above, so
                // plain Add is enough here and the order of adding does not affect placement.
                grid.Children.Add(photo);
                grid.Children.Add(nameLabel);
                grid.Children.Add(priceLabel);
                grid.Children.Add(giftFrame);
                grid.Children.Add(amountLabel);

                return new Frame {
                    Padding = new Thickness(12.0),
                    CornerRadius = 4f,
                    HasShadow = false,
                    Content = grid
                };
            }

            /// <summary>
            /// Casts the markup extension's result to double; if ProvideValue returns anything
            /// other than a boxed double, the cast throws.
            /// </summary>
            private static double Zoom(string value) {
                return (double)((IMarkupExtension)new AutoZoomExtension { Value = value }).ProvideValue(null);
            }

            private T FindResource<T>(string key) {
                // The first VisualElement in parentValues whose Resources contain the key wins.
                // Entries that are not VisualElements, or have null Resources, are skipped.
                foreach (var parent in parentValues) {
                    if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value)) {
                        // A found value of the wrong type throws InvalidCastException instead of
                        // falling through.
                        return (T)value;
                    }
                }
                // Application resources are searched only when no parent has the key.
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue)) {
                    return (T)appValue;
                }
                // A missing key gives null for reference types and the default struct for value
                // types such as Color.
                return default(T);
            }
        }
    }
}
