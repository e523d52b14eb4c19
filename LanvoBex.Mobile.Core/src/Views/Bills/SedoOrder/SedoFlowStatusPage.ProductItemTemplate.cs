/*
 * Builds the visual row for one product item of the status page in code: a white two-column grid
 * with a 56-unit cached photo on the left, and the name, code and "quantity unit" labels stacked
 * on the right. Every value is bound against the item's binding context through the properties
 * PhotoUrl, Name, Code, Quantity and UnitName. The photo converter is resolved from the owning
 * page's resources when root is set, and otherwise from the application's resources, so root
 * should be assigned before LoadDataTemplate runs.
 */
using FFImageLoading.Cache;
using FFImageLoading.Forms;
using LanvoBex.Mobile.Component.Behaviors;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder
{
    public partial class SedoFlowStatusPage : ContentPage
    {
        private sealed partial class DataTemplates
        {
            internal sealed class ProductItemTemplate
            {
                /// <summary>
                /// Owning page whose resources are searched first for converters; when it is null
                /// the lookup falls back to application resources.
                /// </summary>
                internal SedoFlowStatusPage root;

                public ProductItemTemplate()
                {
                }

                /// <summary>
                /// Creates a fresh grid and child controls on every call, so each list item gets
                /// its own views and bindings.
                /// </summary>
                internal object LoadDataTemplate()
                {
                    // The fixed 56-unit column matches the photo's width request, and the star
                    // column gives the text all remaining width; padding adds 6 units above and
                    // below only.
                    var grid = new Grid
                    {
                        BackgroundColor = Color.White,
                        ColumnDefinitions = new ColumnDefinitionCollection
                        {
                            new ColumnDefinition { Width = new GridLength(56d) },
                            new ColumnDefinition { Width = GridLength.Star }
                        },
                        ColumnSpacing = 8d,
                        Padding = new Thickness(0d, 6d)
                    };

                    // The same placeholder string is used while loading and on error, and the
                    // image is downsampled to its 56x56 view size.
                    var photo = new CachedImage
                    {
                        Margin = new Thickness(0d),
                        Aspect = Aspect.AspectFill,
                        CacheType = CacheType.All,
                        DownsampleToViewSize = true,
                        ErrorPlaceholder = "IMAGE_PLACEHOLDER",
                        HeightRequest = 56d,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        LoadingPlaceholder = "IMAGE_PLACEHOLDER",
                        VerticalOptions = LayoutOptions.StartAndExpand,
                        WidthRequest = 56d
                    };
                    Grid.SetColumn(photo, 0);
                    // The converter is looked up now, when the template loads, so a missing
                    // resource key fails here rather than when the binding updates.
                    photo.SetBinding(CachedImage.SourceProperty, new Binding("PhotoUrl", converter: FindConverter("PhotoPathConverter"), converterParameter: "IMAGE_PLACEHOLDER"));
                    photo.Behaviors.Add(new CustomCacheKeyBehavior());
                    grid.Children.Add(photo);

                    var details = new StackLayout();
                    Grid.SetColumn(details, 1);

                    var nameLabel = new Label
                    {
                        FontAttributes = FontAttributes.Bold,
                        FontSize = 14d,
                        MaxLines = 3,
                        TextColor = new Color(0.2, 0.2, 0.2, 1d)
                    };
                    nameLabel.SetBinding(Label.TextProperty, "Name");
                    details.Children.Add(nameLabel);

                    var codeLabel = new Label
                    {
                        FontSize = 12d,
                        TextColor = new Color(0.4, 0.4, 0.4, 1d)
                    };
                    codeLabel.SetBinding(Label.TextProperty, "Code");
                    details.Children.Add(codeLabel);

                    var quantityLabel = new Label
                    {
                        FontSize = 12d,
                        TextColor = new Color(0.4, 0.4, 0.4, 1d)
                    };
                    // Quantity and UnitName are joined by a literal space span, so Quantity 3 with
                    // UnitName "box" shows "3 box".
                    var quantityText = new FormattedString();
                    var quantitySpan = new Span();
                    quantitySpan.SetBinding(Span.TextProperty, "Quantity");
                    quantityText.Spans.Add(quantitySpan);
                    quantityText.Spans.Add(new Span { Text = " " });
                    var unitSpan = new Span();
                    unitSpan.SetBinding(Span.TextProperty, "UnitName");
                    quantityText.Spans.Add(unitSpan);
                    quantityLabel.FormattedText = quantityText;
                    details.Children.Add(quantityLabel);

                    grid.Children.Add(details);
                    return grid;
                }

                /// <summary>
                /// Uses TryGetValue on the page's resources to avoid an exception there; the cast
                /// throws if the resource is not an IValueConverter, and the application-resources
                /// indexer throws if the key is absent.
                /// </summary>
                private IValueConverter FindConverter(string key)
                {
                    if (root != null && root.Resources != null && root.Resources.TryGetValue(key, out var value))
                    {
                        return (IValueConverter)value;
                    }
                    return (IValueConverter)Application.Current.Resources[key];
                }
            }
        }
    }
}
