/*
 * Builds, in code, the card-shaped list cell for one coupon, and every binding path in it is read
 * from the cell's item except the store button's command, which comes from the enclosing page. The
 * card stacks a header with value and terms, an action row, a collapsible description and a
 * summary line. CreateCouponItemCell composes the tree, CreateCountSpan and
 * CreateSummaryVisibility build repeated bindings, and FindStaticResource resolves converters and
 * colours from the page's resources and then the application's. Each call returns a fresh,
 * independent cell.
 */
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Promotion
{
    public partial class CouponListPage : ContentPage, IHasStatusBarEffect
    {
        /// <summary>
        /// The value image and value label share grid cell (0,0) in the fixed 120-wide column, so
        /// the label is drawn over the image. The requirement and validity text fill the remaining
        /// star column.
        /// </summary>
        private ViewCell CreateCouponItemCell()
        {
            // Header: coupon value on the left, requirement and validity on the right
            var headerGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 120 },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };

            var backgroundImage = new Image
            {
                HeightRequest = 52,
                Source = "img_coupon_item_bg_pink",
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // The image goes in first, so the value label added to the same cell later is layered
            // on top of it.
            headerGrid.Children.Add(backgroundImage, 0, 0);

            var valueSpan = new Span { FontSize = 32 };
            // The "0.##" format drops trailing zeros and keeps at most two decimals: 10.50 shows
            // as "10.5", 20 as "20" and 3.456 as "3.46".
            valueSpan.SetBinding(Span.TextProperty, new Binding("TicketValue", stringFormat: "{0:0.##}"));
            var valueLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.FromHex("#FF5D01"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        new Span { FontSize = 14, Text = "¥" },
                        valueSpan
                    }
                }
            };
            headerGrid.Children.Add(valueLabel, 0, 0);

            var requirementLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 16,
                TextColor = Color.FromHex("#333333")
            };
            requirementLabel.SetBinding(Label.TextProperty, "Requirement");

            var validityLabel = new Label
            {
                FontSize = 14,
                TextColor = Color.FromHex("#999999")
            };
            validityLabel.SetBinding(Label.TextProperty, "Validity");

            var infoStack = new StackLayout
            {
                Spacing = 0,
                Children = { requirementLabel, validityLabel }
            };
            headerGrid.Children.Add(infoStack, 1, 0);

            var headerLine = new BoxView
            {
                Margin = new Thickness(0, 8, 0, 0),
                BackgroundColor = Color.FromHex("#F2F2F2"),
                HeightRequest = 0.5
            };

            // Action row: details toggle on the left, buttons on the right
            var actionGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };

            var toggleTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            // The recognizer is attached to the whole horizontal stack, so a tap on either the
            // text or the arrow label runs the item's toggle command.
            toggleTap.SetBinding(TapGestureRecognizer.CommandProperty, "ToggleShowDescriptionCommand");

            var detailsLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 14,
                Text = "详细信息",
                TextColor = Color.FromHex("#999999"),
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            var arrowLabel = new Label { VerticalOptions = LayoutOptions.CenterAndExpand };
            // The arrow text is set only by these two triggers, one for each state of
            // ShowDescription, so the label has no text of its own.
            arrowLabel.Triggers.Add(new DataTrigger(typeof(Label))
            {
                Binding = new Binding("ShowDescription"),
                Value = "True",
                Setters = { new Setter { Property = Label.TextProperty, Value = "" } }
            });
            arrowLabel.Triggers.Add(new DataTrigger(typeof(Label))
            {
                Binding = new Binding("ShowDescription"),
                Value = "False",
                Setters = { new Setter { Property = Label.TextProperty, Value = "" } }
            });

            var toggleStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { detailsLabel, arrowLabel }
            };
            toggleStack.GestureRecognizers.Add(toggleTap);
            actionGrid.Children.Add(toggleStack, 0, 0);

            var storeButton = new Button
            {
                Padding = new Thickness(16, 0),
                BackgroundColor = Color.FromHex("#ECECEC"),
                CornerRadius = 16,
                HeightRequest = 32,
                Text = "查看用券门店",
                TextColor = Color.FromHex("#666666")
            };
            // The cell's binding context is the coupon item, so the command is found on the
            // nearest ContentPage ancestor through its Viewmodel property. The "." binding passes
            // the coupon item itself as the parameter.
            storeButton.SetBinding(Button.CommandProperty, new Binding("Viewmodel.GotoRecipientPageCommand",
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage))));
            storeButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
            // This uses the same converter and "0" parameter on CustomerId as the two all-store
            // summary labels, so this button is shown under the same condition as those labels.
            storeButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("CustomerId",
                converter: (IValueConverter)FindStaticResource("ValueEqualsConverter"), converterParameter: "0"));

            var issueButton = new Button
            {
                Padding = new Thickness(16, 0),
                BackgroundColor = (Color)FindStaticResource("PrimaryColor"),
                CornerRadius = 16,
                HeightRequest = 32,
                Text = "点击发券",
                TextColor = Color.White
            };
            issueButton.SetBinding(Button.CommandProperty, "IssueCommand");
            // IsEnabled follows the item's Enabled value. The visual state group below gives the
            // disabled look.
            issueButton.SetBinding(VisualElement.IsEnabledProperty, "Enabled");

            var disabledState = new VisualState
            {
                Name = "Disabled",
                Setters =
                {
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#999999") },
                    new Setter { Property = Button.TextColorProperty, Value = Color.White }
                }
            };
            // The empty Normal state lets the manager drop the Disabled setters when the button is
            // enabled again, which restores the background and text colour set in the initializer.
            VisualStateManager.GetVisualStateGroups(issueButton).Add(new VisualStateGroup
            {
                Name = "CommonStates",
                States = { new VisualState { Name = "Normal" }, disabledState }
            });

            var buttonStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 8,
                Children = { storeButton, issueButton }
            };
            actionGrid.Children.Add(buttonStack, 1, 0);

            var descriptionLabel = new Label
            {
                Margin = new Thickness(0, 0, 0, 8),
                FontSize = 12,
                TextColor = Color.FromHex("#999999"),
                VerticalOptions = LayoutOptions.Start
            };
            // The description shows only while ShowDescription is true, and that is the same value
            // that picks the arrow text.
            descriptionLabel.SetBinding(VisualElement.IsVisibleProperty, "ShowDescription");
            descriptionLabel.SetBinding(Label.TextProperty, "Description");

            var descriptionLine = new BoxView
            {
                Margin = new Thickness(0),
                BackgroundColor = Color.FromHex("#F2F2F2"),
                HeightRequest = 0.5
            };

            // Summary: one label per combination of store scope and coupon type
            var summaryGrid = new Grid();
            // This style has no key, so it applies to every Label inside the summary grid. The
            // count spans still override the text colour through their own TextColor.
            summaryGrid.Resources.Add(new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontSizeProperty, Value = 14d },
                    new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#333333") }
                }
            });

            var allNormalLabel = new Label
            {
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        new Span { Text = "共" },
                        CreateCountSpan("TotalCount"),
                        new Span { Text = "张，已发" },
                        CreateCountSpan("IssuedCount"),
                        new Span { Text = "张，被使用" },
                        CreateCountSpan("UsedCount"),
                        new Span { Text = "张" }
                    }
                }
            };
            // This label and the next use ValueEqualsConverter on CustomerId. The two store labels
            // use NumberGreaterThanConverter. The Type argument then selects the Normal or Share
            // wording within each pair.
            allNormalLabel.SetBinding(VisualElement.IsVisibleProperty, CreateSummaryVisibility("ValueEqualsConverter", "Normal"));
            // All four summary labels are added with no row or column, so they share cell (0,0).
            // The page relies on exactly one of them being visible for a given item.
            summaryGrid.Children.Add(allNormalLabel);

            var allShareLabel = new Label
            {
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        new Span { Text = "已发" },
                        CreateCountSpan("IssuedCount"),
                        new Span { Text = "张，被使用" },
                        CreateCountSpan("UsedCount"),
                        new Span { Text = "张，发放面额" },
                        CreateCountSpan("IssuedAmount"),
                        new Span { Text = "元" }
                    }
                }
            };
            allShareLabel.SetBinding(VisualElement.IsVisibleProperty, CreateSummaryVisibility("ValueEqualsConverter", "Share"));
            summaryGrid.Children.Add(allShareLabel);

            var storeNormalLabel = new Label
            {
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        new Span { Text = "共" },
                        CreateCountSpan("TotalCount"),
                        new Span { Text = "张，当前门店已发" },
                        CreateCountSpan("IssuedCount"),
                        new Span { Text = "张，被使用" },
                        CreateCountSpan("UsedCount"),
                        new Span { Text = "张" }
                    }
                }
            };
            // This label differs from allNormalLabel only in the "current store" wording and in
            // the CustomerId converter key passed to CreateSummaryVisibility.
            storeNormalLabel.SetBinding(VisualElement.IsVisibleProperty, CreateSummaryVisibility("NumberGreaterThanConverter", "Normal"));
            summaryGrid.Children.Add(storeNormalLabel);

            var storeShareLabel = new Label
            {
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        new Span { Text = "当前门店已发" },
                        CreateCountSpan("IssuedCount"),
                        new Span { Text = "张，被使用" },
                        CreateCountSpan("UsedCount"),
                        new Span { Text = "张，发放面额" },
                        CreateCountSpan("IssuedAmount"),
                        new Span { Text = "元" }
                    }
                }
            };
            storeShareLabel.SetBinding(VisualElement.IsVisibleProperty, CreateSummaryVisibility("NumberGreaterThanConverter", "Share"));
            summaryGrid.Children.Add(storeShareLabel);

            var contentStack = new StackLayout
            {
                Margin = new Thickness(16),
                Spacing = 8,
                Children =
                {
                    headerGrid,
                    headerLine,
                    actionGrid,
                    descriptionLabel,
                    descriptionLine,
                    summaryGrid
                }
            };

            // The zero padding leaves all spacing to the content stack's 16 margin.
            // IsClippedToBounds makes the children follow the 16 corner radius.
            var cardFrame = new Frame
            {
                Margin = new Thickness(12, 4),
                Padding = new Thickness(0),
                BackgroundColor = Color.White,
                CornerRadius = 16f,
                HasShadow = false,
                IsClippedToBounds = true,
                Content = contentStack
            };

            return new ViewCell { View = cardFrame };
        }

        /// <summary>
        /// Each count is a separately bound span with its own red colour, so the number stands out
        /// from the surrounding text spans inside one label.
        /// </summary>
        private Span CreateCountSpan(string path)
        {
            var span = new Span { TextColor = Color.FromHex("#D9001B") };
            span.SetBinding(Span.TextProperty, path);
            return span;
        }

        /// <summary>
        /// Combines two single-value bindings under AllEqualConverter. One binding sends CustomerId
        /// through the caller's converter with parameter "0", and the other sends Type through
        /// ValueEqualsConverter with the given coupon type. Which label shows therefore depends on
        /// how those resource converters treat their inputs.
        /// </summary>
        private MultiBinding CreateSummaryVisibility(string customerConverterKey, string couponType)
        {
            return new MultiBinding
            {
                Converter = (IMultiValueConverter)FindStaticResource("AllEqualConverter"),
                Bindings =
                {
                    new Binding("CustomerId", converter: (IValueConverter)FindStaticResource(customerConverterKey), converterParameter: "0"),
                    new Binding("Type", converter: (IValueConverter)FindStaticResource("ValueEqualsConverter"), converterParameter: couponType)
                }
            };
        }

        /// <summary>
        /// Looks only at the page's own Resources and then the application's, with no merged or
        /// parent lookup beyond that. An absent key gives null, which the converter casts in this
        /// file pass through unchanged as a null converter.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
