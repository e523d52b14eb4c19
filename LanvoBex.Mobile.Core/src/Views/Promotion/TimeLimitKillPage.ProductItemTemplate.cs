/*
 * Builds, in code, the visual tree for one product row of a list and returns it as a new ViewCell
 * on every call. The row is a framed card: a cached photo on the left and, on the right, a
 * vertical stack of name, description, a price line, a progress bar and purchase-limit counts.
 * Most bindings read the row item's own properties, but two DataTriggers read Status from the
 * BindingContext of an element found by the name "pageRef". Resources and names are looked up
 * through parentValues, so that array must be assigned before LoadDataTemplate runs; otherwise
 * named lookups return null and resource lookups fall back to application resources alone.
 */
using FFImageLoading.Forms;
using LanvoBex.Mobile.Core.Views.Common;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Promotion
{
    public partial class TimeLimitKillPage : Xamarin.Forms.ContentPage
    {
        private sealed partial class ProductItemTemplate
        {
            /// <summary>
            /// Ordered chain of objects searched by FindResource and FindByName, first entry first;
            /// entries of the wrong type are skipped, and a null array is allowed.
            /// </summary>
            internal object[] parentValues;

            #region Methods
            /// <summary>
            /// Returns the cell typed as object; because every control is created inside this call,
            /// each row gets its own instances and no control is shared between rows.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // RGBA color with equal red, green and blue channels, reused by every
                // secondary-text label and the strikethrough price so they stay identical.
                var secondaryTextColor = new Color(0.6000000238418579, 0.6000000238418579, 0.6000000238418579, 1.0);

                var viewCell = new ViewCell();

                var rootGrid = new Grid();
                // A single star row lets the framed card fill the whole cell height.
                rootGrid.SetValue(Grid.RowDefinitionsProperty, new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("*"));

                var frame = new Frame
                {
                    Margin = new Thickness(16, 6),
                    Style = (Style)FindResource("ItemFrameStyle")
                };

                var contentGrid = new Grid { Padding = new Thickness(8) };
                // Auto,* gives the photo column exactly its 70-unit request plus margin, and the
                // info column takes all remaining width.
                contentGrid.SetValue(Grid.ColumnDefinitionsProperty, new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto,*"));

                var photoImage = new CachedImage
                {
                    DownsampleToViewSize = true,
                    CacheType = FFImageLoading.Cache.CacheType.All,
                    Aspect = Aspect.AspectFill,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    HeightRequest = 70.0,
                    WidthRequest = 70.0,
                    Margin = new Thickness(0, 12, 0, 0),
                    ErrorPlaceholder = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("IMAGE_PLACEHOLDER"),
                    LoadingPlaceholder = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("IMAGE_PLACEHOLDER")
                };
                Grid.SetColumn(photoImage, 0);
                // The Image value passes through the "PhotoPathConverter" resource with the
                // placeholder key as its parameter; if the resource is not found, FindResource
                // yields null and the value is bound unconverted.
                photoImage.SetBinding(CachedImage.SourceProperty, new Binding("Image", converter: (IValueConverter)FindResource("PhotoPathConverter"), converterParameter: "IMAGE_PLACEHOLDER"));
                contentGrid.Children.Add(photoImage);

                var infoLayout = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0, 10),
                    Spacing = 6.0
                };
                Grid.SetColumn(infoLayout, 1);

                var nameLabel = new Label
                {
                    FontSize = 15,
                    TextColor = Color.Black,
                    MaxLines = 2
                };
                nameLabel.SetBinding(Label.TextProperty, "Name");
                infoLayout.Children.Add(nameLabel);

                var descLabel = new Label
                {
                    TextColor = secondaryTextColor,
                    FontSize = 12
                };
                descLabel.SetBinding(Label.TextProperty, "ProductDesc");
                infoLayout.Children.Add(descLabel);

                var priceGrid = new Grid
                {
                    Padding = new Thickness(0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    RowSpacing = 0.0
                };
                priceGrid.SetValue(Grid.RowDefinitionsProperty, new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto,Auto,Auto"));
                priceGrid.SetValue(Grid.ColumnDefinitionsProperty, new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("*,Auto"));

                var priceLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
                Grid.SetRow(priceLayout, 0);

                var priceLabel = new Label
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    TextColor = new Color(1.0, 0.26274511218070984, 0.26274511218070984, 1.0)
                };
                // The currency symbol is a fixed 12-point span and the bound MinimumPrice is a
                // 20-point span; neither sets its own color, so both take the label's TextColor
                // and the trigger below recolors them together.
                var formattedString = new FormattedString();
                var currencySpan = new Span { Text = "¥", FontSize = 12 };
                formattedString.Spans.Add(currencySpan);
                var minimumPriceSpan = new Span { FontSize = 20 };
                minimumPriceSpan.SetBinding(Span.TextProperty, "MinimumPrice");
                formattedString.Spans.Add(minimumPriceSpan);
                priceLabel.FormattedText = formattedString;

                // Path "BindingContext.Status" on the "pageRef" element reads the page's context,
                // not the row item; when it equals "1" the price turns green, otherwise the red
                // set above applies.
                var priceTrigger = new DataTrigger(typeof(Label))
                {
                    Binding = new Binding("BindingContext.Status", source: FindByName("pageRef")),
                    Value = "1"
                };
                priceTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Green });
                priceLabel.Triggers.Add(priceTrigger);
                priceLayout.Children.Add(priceLabel);

                var qiLabel = new Label
                {
                    Margin = new Thickness(0.0, 3.0, 0.0, 0.0),
                    Text = "起",
                    VerticalTextAlignment = TextAlignment.Center,
                    TextColor = secondaryTextColor,
                    FontSize = 12
                };
                // IsShowQi also drives originalQiLabel, so the suffix after the current price and
                // after the original price appear or disappear together.
                qiLabel.SetBinding(VisualElement.IsVisibleProperty, "IsShowQi");
                priceLayout.Children.Add(qiLabel);

                var originalPriceLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 4.0
                };
                // Hiding this nested stack removes the struck-through price and its suffix at
                // once, while the current price on the same line remains.
                originalPriceLayout.SetBinding(VisualElement.IsVisibleProperty, "IsShowPromotionOrgPrice");

                var originalPriceLabel = new Label
                {
                    Margin = new Thickness(6.0, 3.0, 0.0, 0.0),
                    TextColor = secondaryTextColor,
                    FontAttributes = FontAttributes.Bold,
                    TextDecorations = TextDecorations.Strikethrough,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontSize = 12
                };
                // The format prefixes the currency symbol, so an OriginalPrice of 99 is shown as
                // "¥99" with a strikethrough.
                originalPriceLabel.SetBinding(Label.TextProperty, new Binding("OriginalPrice", stringFormat: "¥{0}"));
                originalPriceLayout.Children.Add(originalPriceLabel);

                var originalQiLabel = new Label
                {
                    Margin = new Thickness(0.0, 3.0, 0.0, 0.0),
                    Text = "起",
                    VerticalTextAlignment = TextAlignment.Center,
                    TextColor = secondaryTextColor,
                    FontSize = 12
                };
                originalQiLabel.SetBinding(VisualElement.IsVisibleProperty, "IsShowQi");
                originalPriceLayout.Children.Add(originalQiLabel);

                priceLayout.Children.Add(originalPriceLayout);
                priceGrid.Children.Add(priceLayout);
                infoLayout.Children.Add(priceGrid);

                // The width request and BarWidthProperty are both set to 120, so the bar's drawn
                // width matches its requested layout width.
                var progressBar = new TextProgressBar
                {
                    HeightRequest = 16.0,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    WidthRequest = 120.0
                };
                Grid.SetRow(progressBar, 1);
                progressBar.SetValue(TextProgressBar.BarWidthProperty, 120.0);
                // LimitRadio drives the filled portion and LimitDesc supplies the white text drawn
                // over the bar.
                progressBar.SetBinding(TextProgressBar.ProgressProperty, "LimitRadio");
                progressBar.SetValue(TextProgressBar.CornerRadioProperty, 8.0);
                progressBar.SetValue(TextProgressBar.ProgressBgColorProperty, new Color(0.9647058844566345, 0.9647058844566345, 0.9647058844566345, 1.0));
                progressBar.SetBinding(TextProgressBar.TextProperty, "LimitDesc");
                progressBar.SetValue(TextProgressBar.TextColorProperty, Color.White);
                progressBar.SetValue(TextProgressBar.ProgressTinColorProperty, new Color(1.0, 0.3607843220233917, 0.2235294133424759, 1.0));

                // Same "pageRef" Status check as the price trigger, so the bar tint and the price
                // color switch to green under the same condition.
                var progressTrigger = new DataTrigger(typeof(TextProgressBar))
                {
                    Binding = new Binding("BindingContext.Status", source: FindByName("pageRef")),
                    Value = "1"
                };
                progressTrigger.Setters.Add(new Setter { Property = TextProgressBar.ProgressTinColorProperty, Value = Color.Green });
                progressBar.Triggers.Add(progressTrigger);
                infoLayout.Children.Add(progressBar);

                var limitGrid = new Grid
                {
                    ColumnSpacing = 5.0,
                    Margin = new Thickness(0.0, 6.0, 0.0, 0.0)
                };
                Grid.SetRow(limitGrid, 2);
                // Auto,Auto,* places the limit icon and the limit count at their natural widths,
                // and the remaining-count label takes the rest of the row.
                limitGrid.SetValue(Grid.ColumnDefinitionsProperty, new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto,Auto,*"));

                var limitImage = new Image
                {
                    Source = "limit_buy",
                    HorizontalOptions = LayoutOptions.Start,
                    WidthRequest = 30.0,
                    HeightRequest = 16.0,
                    Aspect = Aspect.AspectFit
                };
                // The icon and the count label share IsLimit, so they show or hide as a pair; the
                // remaining-count label has no visibility binding and is always shown.
                limitImage.SetBinding(VisualElement.IsVisibleProperty, "IsLimit");
                limitGrid.Children.Add(limitImage);

                var limitCountLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Start,
                    HorizontalOptions = LayoutOptions.Start,
                    FontSize = 12,
                    TextColor = secondaryTextColor
                };
                Grid.SetColumn(limitCountLabel, 1);
                // The number is substituted into the format string, so a UserLimitCount of 2
                // appears as that text with 2 in place of {0}.
                limitCountLabel.SetBinding(Label.TextProperty, new Binding("UserLimitCount", stringFormat: "限购{0}件"));
                limitCountLabel.SetBinding(VisualElement.IsVisibleProperty, "IsLimit");
                limitGrid.Children.Add(limitCountLabel);

                var remainingLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Start,
                    HorizontalOptions = LayoutOptions.Start,
                    FontSize = 12,
                    TextColor = secondaryTextColor
                };
                Grid.SetColumn(remainingLabel, 2);
                // PromotionRemainingCount is formatted the same way, so 5 fills the {0} slot of
                // its own format string.
                remainingLabel.SetBinding(Label.TextProperty, new Binding("PromotionRemainingCount", stringFormat: "仅剩{0}件"));
                limitGrid.Children.Add(remainingLabel);

                infoLayout.Children.Add(limitGrid);
                contentGrid.Children.Add(infoLayout);
                // The tree is assembled from the inside out: the content grid goes into the frame,
                // the frame into the root grid, and the root grid becomes the cell's view.
                frame.Content = contentGrid;
                rootGrid.Children.Add(frame);
                viewCell.View = rootGrid;
                return viewCell;
            }

            /// <summary>
            /// Returns the value from the first VisualElement in parentValues whose Resources holds
            /// the key, then tries Application.Current resources, and returns null if neither has
            /// it. Callers cast the result directly, so a missing key gives a null Style or
            /// converter rather than an exception.
            /// </summary>
            private object FindResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (var parent in parentValues)
                    {
                        // Entries that are not VisualElement, or that have no Resources
                        // dictionary, are passed over without stopping the search.
                        if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
                            return value;
                    }
                }

                var application = Application.Current;
                if (application?.Resources != null && application.Resources.TryGetValue(key, out var appValue))
                    return appValue;

                return null;
            }

            /// <summary>
            /// Returns the first non-null match from the name scopes of the BindableObjects in
            /// parentValues, in array order; unlike FindResource it has no application-level
            /// fallback.
            /// </summary>
            private object FindByName(string name)
            {
                if (parentValues == null)
                    return null;

                foreach (var parent in parentValues)
                {
                    if (parent is BindableObject bindable)
                    {
                        // Objects without an attached name scope give null here and are skipped
                        // through the null-conditional call.
                        var scope = Xamarin.Forms.Internals.NameScope.GetNameScope(bindable);
                        var value = scope?.FindByName(name);
                        if (value != null)
                            return value;
                    }
                }
                return null;
            }
            #endregion
        }
    }
}
