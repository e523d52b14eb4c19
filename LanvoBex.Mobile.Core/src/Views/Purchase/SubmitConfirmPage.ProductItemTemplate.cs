/*
 * Builds, in code, the view for one product row on the submit-confirm page: image, name and code,
 * a promotion tag, a description strip with a remove button, the line total and a divider.
 * LoadDataTemplate creates a fresh tree on each call and returns its root. Every binding without
 * an explicit source resolves against the BindingContext that the root passes down, so one tree
 * serves whichever item it is given. Converters, styles and the icon font are looked up by key
 * through FindResource, and font sizes come from Zoom.
 */
using FFImageLoading.Cache;
using FFImageLoading.Forms;
using LanvoBex.Mobile.Component.Behaviors;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Enums;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Purchase
{
    public partial class SubmitConfirmPage : ContentPage
    {
        private sealed partial class ProductItemTemplate
        {
            internal object LoadDataTemplate()
            {
                var root = new StackLayout
                {
                    Spacing = 8d,
                    Padding = new Thickness(0d, 16d, 0d, 0d)
                };
                // The name scope lets the promotion frame be found by its registered name inside
                // this tree; each call gets its own scope, so names in separate rows don't clash.
                var nameScope = new NameScope();
                NameScope.SetNameScope(root, nameScope);

                // The fixed 56-unit column matches the image's requested size, and the info stack
                // takes the remaining width.
                var productGrid = new Grid
                {
                    ColumnSpacing = 8d,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(56d) },
                        new ColumnDefinition { Width = GridLength.Star }
                    }
                };

                // The converter is fully qualified because FFImageLoading.Forms and Xamarin.Forms
                // are both imported and each defines an ImageSourceConverter.
                var productImage = new CachedImage
                {
                    DownsampleToViewSize = true,
                    CacheType = CacheType.All,
                    Aspect = Aspect.AspectFill,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    HeightRequest = 56d,
                    WidthRequest = 56d,
                    Margin = new Thickness(0d),
                    ErrorPlaceholder = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("IMAGE_PLACEHOLDER"),
                    LoadingPlaceholder = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("IMAGE_PLACEHOLDER")
                };
                // The photo path goes through PhotoPathConverter with the placeholder key as
                // parameter; DownsampleToViewSize decodes the bitmap at the 56-unit view size
                // rather than full size.
                productImage.SetBinding(CachedImage.SourceProperty, new Binding("ProductPhotoPath", converter: (IValueConverter)FindResource("PhotoPathConverter"), converterParameter: "IMAGE_PLACEHOLDER"));
                productImage.Behaviors.Add(new CustomCacheKeyBehavior());
                productGrid.Children.Add(productImage);

                var infoStack = new StackLayout { Spacing = 4d };
                // Column 1 places the text beside the image; a headless stack arranges its
                // children without a native view of its own, so it cannot carry visual properties
                // such as a background.
                Grid.SetColumn(infoStack, 1);
                CompressedLayout.SetIsHeadless(infoStack, true);

                // With no row or column definitions, the promotion frame and the name label share
                // one cell and overlap, and the label, added later, is drawn on top.
                var nameGrid = new Grid();

                var framePromotion = new Frame
                {
                    StyleId = "FramePromotion",
                    Padding = new Thickness(1d, 2d),
                    HasShadow = false,
                    BackgroundColor = Color.FromHex("#ffe5ed"),
                    HorizontalOptions = LayoutOptions.Start,
                    BorderColor = Color.Transparent
                };
                ((INameScope)nameScope).RegisterName("FramePromotion", framePromotion);

                // The tag shows only when every inner binding gives true (AllEqualConverter is
                // an all-true converter). The order type must not be ReturnOrder, and
                // SalesPromotionType must count as a promotion. So return orders never show the
                // tag.
                var promotionVisibility = new MultiBinding
                {
                    Converter = (IMultiValueConverter)FindResource("AllEqualConverter")
                };
                promotionVisibility.Bindings.Add(new Binding("OrderType", converter: (IValueConverter)FindResource("NotEqualConverter"), converterParameter: OrderTypeEnum.ReturnOrder));
                promotionVisibility.Bindings.Add(new Binding("SalesPromotionType", converter: (IValueConverter)FindResource("IsPromotionConverter")));
                // Because IsVisible is bound, the tag appears or collapses whenever OrderType or
                // SalesPromotionType changes on the item, and the reserve span below follows it.
                framePromotion.SetBinding(VisualElement.IsVisibleProperty, promotionVisibility);

                // For a SpecialPrice item this overrides the pink background set above; when the
                // value changes away, the setter is undone and the initializer colour returns.
                var specialPriceFrameTrigger = new DataTrigger(typeof(Frame))
                {
                    Binding = new Binding("SalesPromotionType"),
                    Value = SalesPromotionType.SpecialPrice
                };
                specialPriceFrameTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#ffeadc") });
                framePromotion.Triggers.Add(specialPriceFrameTrigger);

                var promotionLabel = new Label
                {
                    FontSize = Zoom("12"),
                    Text = "满赠",
                    TextColor = Color.FromHex("#ff3974")
                };
                // Same condition as the frame trigger, so text and colour switch together with the
                // frame background; any other promotion value keeps the default text and colour.
                var specialPriceLabelTrigger = new DataTrigger(typeof(Label))
                {
                    Binding = new Binding("SalesPromotionType"),
                    Value = SalesPromotionType.SpecialPrice
                };
                specialPriceLabelTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = "特价" });
                specialPriceLabelTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#ec6300") });
                promotionLabel.Triggers.Add(specialPriceLabelTrigger);
                framePromotion.Content = promotionLabel;
                nameGrid.Children.Add(framePromotion);

                var nameLabel = new Label
                {
                    FontSize = Zoom("14"),
                    TextColor = Color.FromHex("#333333"),
                    FontAttributes = FontAttributes.Bold
                };
                // Transparent, so its characters take width without showing. Its source is the
                // promotion frame, not the item, so its text follows the frame's IsVisible through
                // LabelReserveTextConverter with the given parameter; since the label overlaps the
                // tag, this leading width is what can keep the product name clear of it.
                var reserveSpan = new Span { TextColor = Color.Transparent };
                reserveSpan.SetBinding(Span.TextProperty, new Binding("IsVisible", converter: (IValueConverter)FindResource("LabelReserveTextConverter"), converterParameter: "占位X", source: framePromotion));
                var productNameSpan = new Span();
                productNameSpan.SetBinding(Span.TextProperty, new Binding("ProductName"));
                var formattedName = new FormattedString();
                // The reserve span goes first so any reserved width comes before the product name.
                formattedName.Spans.Add(reserveSpan);
                formattedName.Spans.Add(productNameSpan);
                nameLabel.FormattedText = formattedName;
                nameGrid.Children.Add(nameLabel);
                infoStack.Children.Add(nameGrid);

                var codeLabel = new Label
                {
                    FontSize = Zoom("12"),
                    TextColor = Color.FromHex("#666666")
                };
                codeLabel.SetBinding(Label.TextProperty, new Binding("ProductCode"));
                infoStack.Children.Add(codeLabel);
                productGrid.Children.Add(infoStack);
                root.Children.Add(productGrid);

                // Height is fixed at 30; the star column gives the description strip what is left
                // after the 32-unit remove-button column and the 12-unit spacing.
                var actionGrid = new Grid
                {
                    HeightRequest = 30d,
                    ColumnSpacing = 12d,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = new GridLength(32d) }
                    }
                };

                var descriptionFrame = new Frame
                {
                    Style = (Style)FindResource("ProductDescriptionFrameStyle")
                };
                var modifyTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                // Tapping anywhere in the description frame runs the item's ModifyCommand; the
                // recognizer takes its BindingContext from the frame.
                modifyTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ModifyCommand"));
                descriptionFrame.GestureRecognizers.Add(modifyTap);

                // The Auto column keeps the arrow at its natural width, while the label in the
                // star column truncates at the tail instead of pushing it out.
                var descriptionGrid = new Grid
                {
                    ColumnSpacing = 4d,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto }
                    }
                };

                var descriptionLabel = new Label
                {
                    TextColor = Color.FromHex("#999999"),
                    FontSize = Zoom("14"),
                    LineBreakMode = LineBreakMode.TailTruncation,
                    Margin = new Thickness(8d, 0d),
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                descriptionLabel.SetBinding(Label.TextProperty, new Binding("Description"));
                descriptionGrid.Children.Add(descriptionLabel);

                // If the MaterialDesignIcons key is not found, FindResource returns null, the
                // string cast still succeeds and FontFamily is left null.
                var arrowLabel = new Label
                {
                    Text = "\uF140",
                    FontFamily = (string)FindResource("MaterialDesignIcons"),
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Margin = new Thickness(8d, 0d),
                    TextColor = Color.FromHex("#88000000")
                };
                Grid.SetColumn(arrowLabel, 1);
                descriptionGrid.Children.Add(arrowLabel);
                descriptionFrame.Content = descriptionGrid;
                actionGrid.Children.Add(descriptionFrame);

                // Here the Xamarin.Forms converter is used, since Button.ImageSource takes a
                // Xamarin.Forms image source.
                var removeButton = new Button
                {
                    Style = (Style)FindResource("RemoveProductButtonStyle"),
                    ImageSource = (ImageSource)new Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("sedo_dproduct")
                };
                Grid.SetColumn(removeButton, 1);
                removeButton.SetBinding(Button.CommandProperty, new Binding("RemoveCommand"));
                actionGrid.Children.Add(removeButton);
                root.Children.Add(actionGrid);

                // The font size is fixed at 16 instead of going through Zoom like the other
                // labels.
                var totalLabel = new Label
                {
                    FontSize = 16d,
                    TextColor = Color.Red,
                    FontAttributes = FontAttributes.Bold
                };
                totalLabel.SetBinding(Label.TextProperty, new Binding("TotalAmount", converter: (IValueConverter)FindResource("CurrencyConverter")));
                root.Children.Add(totalLabel);

                var divider = new DividerLayout
                {
                    Margin = new Thickness(0d, 8d, 0d, 0d)
                };
                root.Children.Add(divider);

                // The root is returned with all bindings attached, but no BindingContext is set
                // here.
                return root;
            }

            /// <summary>
            /// Searches parentValues in order and returns the first VisualElement resource under
            /// the key, so earlier entries shadow later ones and the application resources. Entries
            /// that aren't VisualElements or have null Resources are skipped. It then falls back to
            /// Application.Current and returns null when nothing matches or no application exists.
            /// Callers use reference casts, which let null through, so a missing converter or style
            /// becomes null here; a wrong type under the key throws InvalidCastException.
            /// </summary>
            private object FindResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (var parent in parentValues)
                    {
                        if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
                        {
                            return value;
                        }
                    }
                }

                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                {
                    return appValue;
                }

                return null;
            }

            /// <summary>
            /// Lets code use the AutoZoomExtension markup extension: it sets Value to the given
            /// string and calls ProvideValue with no service provider. The unboxing cast needs a
            /// boxed double back; any other result, null included, throws.
            /// </summary>
            private static double Zoom(string value)
            {
                return (double)((IMarkupExtension)new AutoZoomExtension { Value = value }).ProvideValue(null);
            }
        }
    }
}
