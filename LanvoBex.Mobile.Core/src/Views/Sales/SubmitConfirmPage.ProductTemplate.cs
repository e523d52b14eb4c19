/*
 * Builds, in code, the visual tree for one product row on the submit-confirmation page: a photo
 * and name header with bundle, gift and special-price tags, a tappable description and item-type
 * area with a remove button, the line total and an optional divider. LoadDataTemplate creates
 * fresh controls on every call and binds most of them to the row's item, while the gift and
 * special-price tags also read OrderType from the page element found by name. Converters, styles
 * and the icon font come through FindResource, which checks root's resources before the
 * application's, and every font size goes through ZoomedFontSize. The tag frames are created first
 * because the name's spacer spans later bind to their IsVisible.
 */
using FFImageLoading.Cache;
using FFImageLoading.Forms;
using LanvoBex.Mobile.Component.Behaviors;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.ViewModels.Sales;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Enums;
using System;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Sales
{
    public partial class SubmitConfirmPage : LanvoBex.Mobile.Core.Views.Base.BasePage
    {
        private sealed partial class ProductTemplateLoader
        {
            /// <summary>
            /// Returns a new StackLayout on each call, typed as object so it can serve as a
            /// DataTemplate's content factory. No control is shared between rows, so one row's
            /// bindings never touch another. Every binding without an explicit source resolves
            /// against the row's BindingContext, which the children inherit from layout.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var layout = new StackLayout
                {
                    Padding = new Thickness(0, 16, 0, 0),
                    Spacing = 8
                };

                // The three tag frames are made before any other content because the spacer spans
                // in the name label use them as binding sources. Their StyleId values match the
                // names they are registered under below.
                var frameBind = new Frame
                {
                    StyleId = "FrameBind",
                    Padding = new Thickness(2, 2),
                    HasShadow = false,
                    BackgroundColor = Color.FromHex("#FFE5ED"),
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalOptions = LayoutOptions.Start,
                    BorderColor = Color.Transparent
                };
                var framePromotion = new Frame
                {
                    StyleId = "FramePromotion",
                    Padding = new Thickness(1, 2),
                    HasShadow = false,
                    Margin = new Thickness(6, 0, 0, 0),
                    VerticalOptions = LayoutOptions.Start,
                    BackgroundColor = Color.FromHex("#FFE5ED"),
                    HorizontalOptions = LayoutOptions.Start,
                    BorderColor = Color.Transparent
                };
                var frameSpecialPrice = new Frame
                {
                    StyleId = "FrameSpecialPrice",
                    Padding = new Thickness(1, 2),
                    Margin = new Thickness(6, 0, 0, 0),
                    HasShadow = false,
                    BackgroundColor = Color.FromHex("#FFEADC"),
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Start,
                    BorderColor = Color.Transparent
                };

                // A new NameScope on every call gives each row its own set of names. The same
                // three names are registered for every row without colliding, and the scope is
                // attached to layout, the root of the returned tree.
                INameScope nameScope = new NameScope();
                NameScope.SetNameScope(layout, nameScope);
                nameScope.RegisterName("FrameBind", frameBind);
                nameScope.RegisterName("FramePromotion", framePromotion);
                nameScope.RegisterName("FrameSpecialPrice", frameSpecialPrice);

                // Looked up through root rather than the row's own scope. It is the binding source
                // for the OrderType checks on the gift and special-price tags, because that value
                // lives on the page's BindingContext and not on the row item.
                var confirmPage = root.FindByName("ConfirmPage");

                // Product header: photo and product information
                var headerGrid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = 56 },
                        new ColumnDefinition { Width = GridLength.Star }
                    },
                    ColumnSpacing = 8
                };

                // The 56 by 56 request matches the first header column, so the photo fills a
                // square cell. AspectFill crops rather than letterboxes, and DownsampleToViewSize
                // decodes the image at view size rather than at full resolution.
                var productImage = new CachedImage
                {
                    Margin = new Thickness(0),
                    Aspect = Aspect.AspectFill,
                    CacheType = CacheType.All,
                    DownsampleToViewSize = true,
                    ErrorPlaceholder = "IMAGE_PLACEHOLDER",
                    HeightRequest = 56,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    LoadingPlaceholder = "IMAGE_PLACEHOLDER"
                };
                // The photo path is converted by PhotoPathConverter, with the same placeholder key
                // used for the loading and error placeholders passed as its parameter.
                productImage.SetBinding(CachedImage.SourceProperty, new Binding("ProductPhotoPath",
                    converter: (IValueConverter)FindResource("PhotoPathConverter"),
                    converterParameter: "IMAGE_PLACEHOLDER"));
                productImage.VerticalOptions = LayoutOptions.StartAndExpand;
                productImage.WidthRequest = 56;
                productImage.Behaviors.Add(new CustomCacheKeyBehavior());
                headerGrid.Children.Add(productImage);

                var infoStack = new StackLayout { Spacing = 4 };
                // Column 1 is the star column, so the name and code take all the width left beside
                // the photo.
                Grid.SetColumn(infoStack, 1);
                // A headless layout is flattened out of the native view hierarchy, which reduces
                // nesting depth for every row. Such a layout can't draw its own background or
                // receive gestures.
                CompressedLayout.SetIsHeadless(infoStack, true);

                // The tags occupy row 0 in columns 0 to 2, and each of the first two auto columns
                // collapses when its frame is hidden. The name label is placed in row 0 as well
                // and spans all three columns, so it overlaps the tags instead of sitting beside
                // them.
                var tagGrid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Star }
                    },
                    ColumnSpacing = 0,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto }
                    }
                };

                // Bundle tag
                var bindVisible = new MultiBinding { Converter = (IMultiValueConverter)FindResource("AnyEqualConverter") };
                // Two checks on BindType, one against Bind and one against Bound, each turned into
                // a single value by ValueEqualsConverter. AnyEqualConverter then combines the two
                // values into the frame's visibility.
                bindVisible.Bindings.Add(new Binding("BindType",
                    converter: (IValueConverter)FindResource("ValueEqualsConverter"),
                    converterParameter: SedoProductBindType.Bind));
                bindVisible.Bindings.Add(new Binding(" BindType",
                    converter: (IValueConverter)FindResource("ValueEqualsConverter"),
                    converterParameter: SedoProductBindType.Bound));
                frameBind.SetBinding(VisualElement.IsVisibleProperty, bindVisible);

                var bindLabel = new Label
                {
                    FontSize = ZoomedFontSize("12"),
                    Text = "捆",
                    TextColor = Color.FromHex("#FF3974")
                };
                Grid.SetRowSpan(bindLabel, 2);
                // The label shows its default text for every BindType. The trigger applies the
                // Bound text only while BindType equals Bound and restores the default as soon as
                // the value changes.
                var boundTrigger = new DataTrigger(typeof(Label))
                {
                    Binding = new Binding("BindType"),
                    Value = SedoProductBindType.Bound
                };
                boundTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = "被捆" });
                bindLabel.Triggers.Add(boundTrigger);
                frameBind.Content = bindLabel;
                tagGrid.Children.Add(frameBind);

                // Full gift tag
                Grid.SetColumn(framePromotion, 1);
                // Visibility combines two inputs through AllEqualConverter. The first is the
                // page's OrderType compared with Return by NotEqualConverter, and the second is
                // the row's gift flag. The first input depends on the page, so one change of
                // OrderType updates every row at once.
                var promotionVisible = new MultiBinding { Converter = (IMultiValueConverter)FindResource("AllEqualConverter") };
                promotionVisible.Bindings.Add(new Binding("BindingContext.OrderType",
                    converter: (IValueConverter)FindResource("NotEqualConverter"),
                    converterParameter: OrderTypeEnum.Return,
                    source: confirmPage));
                promotionVisible.Bindings.Add(new Binding(" IsFullGift"));
                framePromotion.SetBinding(VisualElement.IsVisibleProperty, promotionVisible);
                framePromotion.Content = new Label
                {
                    FontSize = ZoomedFontSize("12"),
                    Text = "满赠",
                    TextColor = Color.FromHex("#FF3974")
                };
                tagGrid.Children.Add(framePromotion);

                // Special price tag
                Grid.SetColumn(frameSpecialPrice, 2);
                // Follows the same pattern as the gift tag, with the row's special-price flag as
                // the second input.
                var specialPriceVisible = new MultiBinding { Converter = (IMultiValueConverter)FindResource("AllEqualConverter") };
                specialPriceVisible.Bindings.Add(new Binding("BindingContext.OrderType",
                    converter: (IValueConverter)FindResource("NotEqualConverter"),
                    converterParameter: OrderTypeEnum.Return,
                    source: confirmPage));
                specialPriceVisible.Bindings.Add(new Binding(" IsSpecialPrice"));
                frameSpecialPrice.SetBinding(VisualElement.IsVisibleProperty, specialPriceVisible);
                frameSpecialPrice.Content = new Label
                {
                    FontSize = ZoomedFontSize("12"),
                    Text = "特价",
                    TextColor = Color.FromHex("#EC6300")
                };
                tagGrid.Children.Add(frameSpecialPrice);

                // Product name, indented past the visible tags by transparent placeholder spans
                var nameLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = ZoomedFontSize("14"),
                    TextColor = Color.FromHex("#333333")
                };
                // Spanning all three tag columns lets the name wrap across the full width under
                // the tags. The spacer spans below push only its first line past the tags.
                Grid.SetColumnSpan(nameLabel, 3);

                var nameText = new FormattedString();
                // Each spacer takes its text from LabelReserveTextConverter, fed with the matching
                // frame's IsVisible and a reserve string. Because the span is transparent, it
                // occupies width without showing, and the name's visible text starts after it. The
                // bind spacer's reserve string is one character longer than the other two.
                var bindSpacer = new Span { TextColor = Color.Transparent };
                bindSpacer.SetBinding(Span.TextProperty, new Binding("IsVisible",
                    converter: (IValueConverter)FindResource("LabelReserveTextConverter"),
                    converterParameter: "占位XX",
                    source: frameBind));
                nameText.Spans.Add(bindSpacer);

                var promotionSpacer = new Span { TextColor = Color.Transparent };
                promotionSpacer.SetBinding(Span.TextProperty, new Binding("IsVisible",
                    converter: (IValueConverter)FindResource("LabelReserveTextConverter"),
                    converterParameter: "占位X",
                    source: framePromotion));
                nameText.Spans.Add(promotionSpacer);

                var specialPriceSpacer = new Span { TextColor = Color.Transparent };
                specialPriceSpacer.SetBinding(Span.TextProperty, new Binding("IsVisible",
                    converter: (IValueConverter)FindResource("LabelReserveTextConverter"),
                    converterParameter: "占位X",
                    source: frameSpecialPrice));
                nameText.Spans.Add(specialPriceSpacer);

                // Added last so that the name follows all three spacers in the same line flow.
                var nameSpan = new Span();
                nameSpan.SetBinding(Span.TextProperty, new Binding("ProductName"));
                nameText.Spans.Add(nameSpan);

                nameLabel.FormattedText = nameText;
                tagGrid.Children.Add(nameLabel);
                infoStack.Children.Add(tagGrid);

                // Below the tags, the product code is shown in a smaller, greyer style than the
                // name.
                var codeLabel = new Label { FontSize = ZoomedFontSize("14") };
                codeLabel.SetBinding(Label.TextProperty, new Binding("ProductCode"));
                codeLabel.TextColor = Color.FromHex("#666666");
                infoStack.Children.Add(codeLabel);

                headerGrid.Children.Add(infoStack);
                layout.Children.Add(headerGrid);

                // Description, item type and remove button
                var actionGrid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = 32 }
                    },
                    ColumnSpacing = 8
                };

                // The description takes the star column and the item-type chip the auto column, so
                // the chip keeps its natural width and the description absorbs any shortage.
                var detailGrid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto }
                    }
                };
                Grid.SetColumn(detailGrid, 0);

                var descriptionFrame = new Frame
                {
                    Style = (Style)FindResource("ProductDescriptionFrameStyle"),
                    Padding = new Thickness(0, 4)
                };
                // A tap anywhere in the description frame runs the row item's ModifyCommand. The
                // command is resolved from the item, so no handler on the page is involved.
                var modifyTap = new TapGestureRecognizer();
                modifyTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ModifyCommand"));
                modifyTap.NumberOfTapsRequired = 1;
                descriptionFrame.GestureRecognizers.Add(modifyTap);

                var descriptionGrid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto }
                    },
                    ColumnSpacing = 4,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto }
                    },
                    RowSpacing = 4
                };

                // Row 0 holds the description, truncated at its end so that a long text can't push
                // the edit icon out of view.
                var descriptionLabel = new Label
                {
                    Margin = new Thickness(8, 0),
                    FontSize = ZoomedFontSize("14"),
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                descriptionLabel.SetBinding(Label.TextProperty, new Binding("Description"));
                descriptionLabel.TextColor = Color.FromHex("#999999");
                descriptionGrid.Children.Add(descriptionLabel);

                var purchaseOrderLabel = new Label
                {
                    Margin = new Thickness(8, 4, 8, 0),
                    FontSize = ZoomedFontSize("14"),
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                // Row 1 holds the purchase order number. Its visibility comes from
                // PurchaseOrderNumber through StringNotNullOrEmptyConverter. Its text is a fixed
                // prefix span followed by the bound number, so the prefix is always shown or
                // hidden together with the number.
                Grid.SetRow(purchaseOrderLabel, 1);
                purchaseOrderLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("PurchaseOrderNumber",
                    converter: (IValueConverter)FindResource("StringNotNullOrEmptyConverter")));
                purchaseOrderLabel.TextColor = Color.FromHex("#999999");
                var purchaseOrderText = new FormattedString();
                purchaseOrderText.Spans.Add(new Span { Text = "采购单号：" });
                var purchaseOrderSpan = new Span();
                purchaseOrderSpan.SetBinding(Span.TextProperty, new Binding("PurchaseOrderNumber"));
                purchaseOrderText.Spans.Add(purchaseOrderSpan);
                purchaseOrderLabel.FormattedText = purchaseOrderText;
                descriptionGrid.Children.Add(purchaseOrderLabel);

                // The icon sits in the auto column and spans both rows, so it stays vertically
                // centred whether or not the purchase order row is visible. The glyph is drawn
                // from the MaterialDesignIcons font resource.
                var modifyIcon = new Label
                {
                    Margin = new Thickness(8, 0),
                    FontFamily = (string)FindResource("MaterialDesignIcons"),
                    Text = "\uF140",
                    TextColor = Color.FromHex("#88000000"),
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                Grid.SetColumn(modifyIcon, 1);
                Grid.SetRowSpan(modifyIcon, 2);
                descriptionGrid.Children.Add(modifyIcon);

                descriptionFrame.Content = descriptionGrid;
                detailGrid.Children.Add(descriptionFrame);

                // Shown only while the item's IsChangeItemTypeEnabled is true. When the chip is
                // hidden, its auto column shrinks to nothing and the description frame takes the
                // full width.
                var itemTypeFrame = new Frame
                {
                    Style = (Style)FindResource("ProductDescriptionFrameStyle"),
                    VerticalOptions = LayoutOptions.Center
                };
                Grid.SetColumn(itemTypeFrame, 1);
                itemTypeFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsChangeItemTypeEnabled"));
                itemTypeFrame.Padding = new Thickness(0, 4);
                var itemTypeTap = new TapGestureRecognizer();
                // Unlike the description frame, this tap goes to an event handler on root rather
                // than to a command on the item. The handler is attached once for each row built
                // and is never detached here.
                itemTypeTap.Tapped += root.ItemTypeClicked;
                itemTypeFrame.GestureRecognizers.Add(itemTypeTap);

                var itemTypeGrid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Auto }
                    },
                    VerticalOptions = LayoutOptions.Start,
                    ColumnSpacing = 4
                };

                var itemTypeLabel = new Label
                {
                    Margin = new Thickness(8, 0),
                    FontSize = ZoomedFontSize("14"),
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                itemTypeLabel.SetBinding(Label.TextProperty, new Binding("ExtItemTypeName"));
                itemTypeLabel.VerticalOptions = LayoutOptions.Center;
                itemTypeLabel.VerticalTextAlignment = TextAlignment.Center;
                itemTypeLabel.TextColor = Color.FromHex("#999999");
                itemTypeGrid.Children.Add(itemTypeLabel);

                var itemTypeIcon = new Label
                {
                    Margin = new Thickness(8, 0),
                    FontFamily = (string)FindResource("MaterialDesignIcons"),
                    Text = "\uF140",
                    TextColor = Color.FromHex("#88000000"),
                    VerticalOptions = LayoutOptions.Center
                };
                Grid.SetColumn(itemTypeIcon, 1);
                itemTypeGrid.Children.Add(itemTypeIcon);

                itemTypeFrame.Content = itemTypeGrid;
                detailGrid.Children.Add(itemTypeFrame);
                actionGrid.Children.Add(detailGrid);

                // The button sits in the fixed 32-unit column and runs the item's RemoveCommand.
                // Its visibility passes the single IsDeleteEnabled input through
                // AnyEqualConverter.
                var removeButton = new Button();
                Grid.SetColumn(removeButton, 1);
                removeButton.SetBinding(Button.CommandProperty, new Binding("RemoveCommand"));
                removeButton.ImageSource = "sedo_dproduct";
                removeButton.Style = (Style)FindResource("RemoveProductButtonStyle");
                var removeVisible = new MultiBinding { Converter = (IMultiValueConverter)FindResource("AnyEqualConverter") };
                removeVisible.Bindings.Add(new Binding("IsDeleteEnabled"));
                removeButton.SetBinding(VisualElement.IsVisibleProperty, removeVisible);
                actionGrid.Children.Add(removeButton);

                layout.Children.Add(actionGrid);

                // Line total
                var amountLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = ZoomedFontSize("16")
                };
                // TotalAmount is formatted by CurrencyConverter and drawn in bold red as the row's
                // last visible line of content.
                amountLabel.SetBinding(Label.TextProperty, new Binding("TotalAmount",
                    converter: (IValueConverter)FindResource("CurrencyConverter")));
                amountLabel.TextColor = Color.Red;
                layout.Children.Add(amountLabel);

                var divider = new DividerLayout { Margin = new Thickness(0, 8, 0, 0) };
                // The divider's top margin of 8 separates it from the total, and it is drawn only
                // for items whose IsGroupDivider is true.
                divider.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsGroupDivider"));
                layout.Children.Add(divider);

                return layout;
            }

            /// <summary>
            /// Checks root's own dictionary first, so a page-level resource overrides an
            /// application resource with the same key. When root has no dictionary or lacks the
            /// key, the application dictionary's indexer is used, and it throws
            /// KeyNotFoundException if the key is missing there too. Every converter, style and
            /// font lookup in LoadDataTemplate casts the result, so a resource of the wrong type
            /// fails at that cast.
            /// </summary>
            private object FindResource(string key)
            {
                if (root.Resources != null && root.Resources.TryGetValue(key, out var value))
                {
                    return value;
                }
                return Application.Current.Resources[key];
            }

            /// <summary>
            /// Passes the size as a string, for example "14", to AutoZoomExtension and unboxes the
            /// result of ProvideValue. ProvideValue receives a null service provider, so the
            /// extension has to work without one. Its result must be a boxed double, or the cast
            /// throws InvalidCastException.
            /// </summary>
            private static double ZoomedFontSize(string value)
            {
                return (double)((IMarkupExtension)new AutoZoomExtension { Value = value }).ProvideValue(null);
            }
        }
    }
}
