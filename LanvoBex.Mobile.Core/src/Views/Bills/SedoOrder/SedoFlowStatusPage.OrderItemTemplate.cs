/*
 * Builds in code the card view shown for one order: a header with the bill number, delivery type,
 * a receipt-photo link and an expand/collapse toggle, and a collapsible body with two tabs that
 * show either flow nodes or products. Every element binds to the card's binding context (BillNo,
 * IsOpen, TabIndex, Nodes, Products, PhotoUrls and several commands), so the card holds no state
 * of its own. Taps run the bound commands, and changes to those properties drive the card's
 * visibility, text and styling. Colors, styles, converters and the icon font all come from
 * FindStaticResource, which checks the page's resources and then the application's.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SedoFlowStatusPage : ContentPage
    {
        /// <summary>
        /// Builds a new element tree on each call and returns its root Frame, so every card is
        /// independent and nothing is cached between calls. Resource lookups run while the tree is
        /// built, so every key used here must already be in the page or application resources at
        /// that point.
        /// </summary>
        private object LoadOrderItemTemplate()
        {
            // Header: bill number
            var billNoSpan = new Span();
            // The path is relative to the card's binding context, which the span inherits through
            // its Label and FormattedString; the fixed prefix span beside it never changes.
            billNoSpan.SetBinding(Span.TextProperty, "BillNo");
            var billNoLabel = new Label
            {
                FontSize = 18,
                FontAttributes = FontAttributes.Bold,
                LineBreakMode = LineBreakMode.TailTruncation,
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        new Span { Text = "单号：" },
                        billNoSpan
                    }
                }
            };
            // Spans both header columns, so the bill number takes the full width of row 0 above
            // the info row and the toggle.
            Grid.SetRow(billNoLabel, 0);
            Grid.SetColumn(billNoLabel, 0);
            Grid.SetColumnSpan(billNoLabel, 2);

            // Delivery type
            var deliveryTypeSpan = new Span { TextColor = Color.Black };
            deliveryTypeSpan.SetBinding(Span.TextProperty, "DeliveryTypeName");
            var deliveryTypeLabel = new Label
            {
                FontSize = 13,
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        new Span { Text = "交货方式：", TextColor = Color.FromRgb(127, 127, 127) },
                        deliveryTypeSpan
                    }
                }
            };

            // Receipt photos
            var photoCountSpan = new Span { TextColor = Color.Black };
            photoCountSpan.SetBinding(Span.TextProperty, "PhotoUrls.Count");
            // The cast to Color unboxes the looked-up resource, so a missing PrimaryColor key
            // makes FindStaticResource return null and this cast throws instead of falling back to
            // a default.
            var photosLabel = new Label
            {
                FontSize = 13,
                TextColor = (Color)FindStaticResource("PrimaryColor"),
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        new Span { Text = " | " },
                        new Span { Text = "查看回单(" },
                        photoCountSpan,
                        new Span { Text = ")" }
                    }
                }
            };
            // Visibility depends on the photo count passed through NumberGreaterThanConverter with
            // parameter "0"; that converter decides how the count is compared.
            photosLabel.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("PhotoUrls.Count",
                    converter: (IValueConverter)FindStaticResource("NumberGreaterThanConverter"),
                    converterParameter: "0"));
            // A tap anywhere on the link label runs LookPhotosCommand from the item's context; no
            // CommandParameter is set, so the command gets null.
            var photosTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            photosTap.SetBinding(TapGestureRecognizer.CommandProperty, "LookPhotosCommand");
            photosLabel.GestureRecognizers.Add(photosTap);

            var infoLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { deliveryTypeLabel, photosLabel }
            };
            // The delivery type and the photo link share column 0 of row 1, which is the star
            // column, leaving the Auto column to the toggle.
            Grid.SetRow(infoLayout, 1);
            Grid.SetColumn(infoLayout, 0);

            // Expand / collapse toggle
            var toggleLabel = new Label
            {
                FontSize = 12,
                TextColor = (Color)FindStaticResource("PrimaryColor"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(0, 10),
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetRow(toggleLabel, 1);
            Grid.SetColumn(toggleLabel, 1);

            // The label sets no text of its own, so its content comes only from whichever of the
            // two IsOpen triggers matches.
            var openTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("IsOpen"),
                Value = "True"
            };
            // The FormattedString is created once per card and is reused every time this trigger
            // applies.
            openTrigger.Setters.Add(new Setter
            {
                Property = Label.FormattedTextProperty,
                Value = new FormattedString
                {
                    Spans =
                    {
                        new Span { Text = "收起" },
                        new Span
                        {
                            FontFamily = (string)FindStaticResource("MaterialDesignIcons"),
                            FontSize = 18,
                            Text = "\uF143"
                        }
                    }
                }
            });
            toggleLabel.Triggers.Add(openTrigger);

            var closedTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("IsOpen"),
                Value = "False"
            };
            closedTrigger.Setters.Add(new Setter
            {
                Property = Label.FormattedTextProperty,
                Value = new FormattedString
                {
                    Spans =
                    {
                        new Span { Text = "展开" },
                        new Span
                        {
                            FontFamily = (string)FindStaticResource("MaterialDesignIcons"),
                            FontSize = 18,
                            Text = "\uF140"
                        }
                    }
                }
            });
            toggleLabel.Triggers.Add(closedTrigger);

            // The tap only runs ToggleCommand; the toggle's text and the body's visibility change
            // only through their IsOpen bindings.
            var toggleTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            toggleTap.SetBinding(TapGestureRecognizer.CommandProperty, "ToggleCommand");
            toggleLabel.GestureRecognizers.Add(toggleTap);

            // The "*,Auto" columns give the text all the remaining width and size the toggle to
            // its content. The strings are parsed by the same Xamarin.Forms type converters that
            // XAML uses.
            var headerGrid = new Grid
            {
                ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("*,Auto"),
                RowDefinitions = (RowDefinitionCollection)new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto,Auto")
            };
            headerGrid.Children.Add(billNoLabel);
            headerGrid.Children.Add(infoLayout);
            headerGrid.Children.Add(toggleLabel);

            // Tab strip
            var nodesButton = new Button
            {
                CommandParameter = "0",
                Text = "流程节点"
            };
            // Both tab buttons sit in row 0 by default. Their CommandParameter values, "0" and
            // "1", go to SwitchTabCommand and are the same values the style triggers and list
            // visibility compare TabIndex against.
            Grid.SetColumn(nodesButton, 0);
            nodesButton.SetBinding(Button.CommandProperty, "SwitchTabCommand");
            // A button gets the active style when TabIndex equals its own index and the normal
            // style when it equals the other one. A TabIndex that matches neither value leaves the
            // button's base style in place.
            nodesButton.Triggers.Add(CreateTabStyleTrigger("0", "TabStripButtonActiveStyle"));
            nodesButton.Triggers.Add(CreateTabStyleTrigger("1", "TabStripButtonNormalStyle"));

            var productsButton = new Button
            {
                CommandParameter = "1",
                Text = "产品明细"
            };
            Grid.SetColumn(productsButton, 1);
            productsButton.SetBinding(Button.CommandProperty, "SwitchTabCommand");
            productsButton.Triggers.Add(CreateTabStyleTrigger("1", "TabStripButtonActiveStyle"));
            productsButton.Triggers.Add(CreateTabStyleTrigger("0", "TabStripButtonNormalStyle"));

            var tabIndicator = new BoxView
            {
                BackgroundColor = (Color)FindStaticResource("PrimaryColor"),
                CornerRadius = (CornerRadius)new CornerRadiusTypeConverter().ConvertFromInvariantString("2"),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 72d
            };
            // The bar sits in the 4-unit second row and moves between columns because Grid.Column
            // is bound to TabIndex; for example, TabIndex 1 puts it under the products button.
            Grid.SetRow(tabIndicator, 1);
            tabIndicator.SetBinding(Grid.ColumnProperty, "TabIndex");

            var tabGrid = new Grid
            {
                ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("*,*"),
                RowDefinitions = (RowDefinitionCollection)new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto,4")
            };
            tabGrid.Children.Add(nodesButton);
            tabGrid.Children.Add(productsButton);
            tabGrid.Children.Add(tabIndicator);

            // Flow nodes
            var nodesLayout = new StackLayout
            {
                Margin = new Thickness(0, 16, 0, 0),
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            // BindableLayout creates one child per item in Nodes using CreateFlowStatusItemView,
            // and shows the EmptyView label instead when the source is empty.
            nodesLayout.SetBinding(BindableLayout.ItemsSourceProperty, "Nodes");
            // Shown only when ValueEqualsConverter matches TabIndex with "0"; the products list
            // uses "1", so the two overlapping lists are meant to appear one at a time.
            nodesLayout.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("TabIndex",
                    converter: (IValueConverter)FindStaticResource("ValueEqualsConverter"),
                    converterParameter: "0"));
            BindableLayout.SetItemTemplate(nodesLayout, new DataTemplate(CreateFlowStatusItemView));
            BindableLayout.SetEmptyView(nodesLayout, new Grid
            {
                Children =
                {
                    new Label
                    {
                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                        Text = "暂无状态信息"
                    }
                }
            });

            // Products
            var productsLayout = new StackLayout
            {
                Margin = new Thickness(0, 16, 0, 0),
                BackgroundColor = Color.FromRgb(246, 246, 248),
                Spacing = 1d,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            productsLayout.SetBinding(BindableLayout.ItemsSourceProperty, "Products");
            productsLayout.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("TabIndex",
                    converter: (IValueConverter)FindStaticResource("ValueEqualsConverter"),
                    converterParameter: "1"));
            // Each product row comes from a ProductItemTemplate whose root is this page, and its
            // LoadDataTemplate method serves as the DataTemplate factory.
            BindableLayout.SetItemTemplate(productsLayout, new DataTemplate(new DataTemplates.ProductItemTemplate { root = this }.LoadDataTemplate));
            BindableLayout.SetEmptyView(productsLayout, new Grid
            {
                Children =
                {
                    new Label
                    {
                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                        Text = "没有产品信息",
                        Margin = new Thickness(16)
                    }
                }
            });

            // Both lists are added with no row or column, so they fill the same cell and depend on
            // their visibility bindings to show one at a time.
            var contentGrid = new Grid
            {
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            contentGrid.Children.Add(nodesLayout);
            contentGrid.Children.Add(productsLayout);

            var detailLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                Children = { tabGrid, contentGrid }
            };
            Grid.SetRow(detailLayout, 1);
            // The whole tab body is shown only while IsOpen is true; the header in row 0 stays
            // visible either way.
            detailLayout.SetBinding(VisualElement.IsVisibleProperty, "IsOpen");

            var cardGrid = new Grid
            {
                RowDefinitions = (RowDefinitionCollection)new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto,Auto"),
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            // headerGrid has no row set, so it takes row 0 by default, above detailLayout in row
            // 1.
            cardGrid.Children.Add(headerGrid);
            cardGrid.Children.Add(detailLayout);

            // IsClippedToBounds keeps the children's backgrounds inside the Frame's 6-unit rounded
            // corners.
            return new Frame
            {
                BackgroundColor = Color.White,
                CornerRadius = 6f,
                HasShadow = false,
                IsClippedToBounds = true,
                Content = cardGrid
            };
        }

        /// <summary>
        /// Returns a trigger that applies the style named by styleKey when the bound TabIndex
        /// equals tabIndex. The style is looked up once, when the trigger is created, and a missing
        /// key makes the setter assign a null Style.
        /// </summary>
        private DataTrigger CreateTabStyleTrigger(string tabIndex, string styleKey)
        {
            var trigger = new DataTrigger(typeof(Button))
            {
                Binding = new Binding("TabIndex"),
                Value = tabIndex
            };
            trigger.Setters.Add(new Setter
            {
                Property = VisualElement.StyleProperty,
                Value = FindStaticResource(styleKey)
            });
            return trigger;
        }

        /// <summary>
        /// Looks in the page's own resources first and then the application's, so a page entry
        /// overrides an application entry with the same key. Returns null when neither has the key
        /// or when Application.Current is null.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
