/*
 * Builds the row view for the shop activity list in code, as a vertical stack whose labels, badges
 * and spans bind by path to whatever item becomes its BindingContext. CreateActivityItemView
 * assembles the controls top to bottom: a product header with a check-count badge, the breed, the
 * customer with an optional badge, the activity name, code, date range and execution counts, and a
 * separator. Font sizes and the separator's converter are looked up by key through
 * FindStaticResource, which searches the page's resources first and then the application's.
 * CreateBoundSpan produces the bound pieces that are mixed with fixed text inside formatted
 * labels.
 */
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Activities
{
    public partial class ShopActivityListPage
    {
        /// <summary>
        /// Shared grey for the secondary caption text, so every caption label uses the same value.
        /// </summary>
        private static readonly Color SecondaryTextColor = Color.FromHex("#999999");

        /// <summary>
        /// Creates a new, unbound control tree on each call; it only shows data once a
        /// BindingContext carrying the bound property names is set on it or inherited from a
        /// parent.
        /// </summary>
        private View CreateActivityItemView()
        {
            var itemLayout = new StackLayout
            {
                Margin = new Thickness(12, 0, 12, 16)
            };

            // The tap is attached to the whole row, so tapping any part of the item runs the
            // item's TapCommand.
            var tapGesture = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, "TapCommand");
            // The path "." binds the parameter to the item object itself, so the command receives
            // the tapped item.
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            itemLayout.GestureRecognizers.Add(tapGesture);

            // The star column takes whatever width the fixed-size badge in the auto column leaves
            // for the product text.
            var headerGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };

            var productLabel = new Label
            {
                FontSize = (double)FindStaticResource("TextSizeSmall"),
                TextColor = SecondaryTextColor,
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        CreateBoundSpan("ProductLineName"),
                        new Span { Text = "/" },
                        CreateBoundSpan("ProductBranchName")
                    }
                }
            };
            Grid.SetColumn(productLabel, 0);
            headerGrid.Children.Add(productLabel);

            var checkTimesFrame = new Frame
            {
                Padding = new Thickness(0),
                BackgroundColor = Color.FromHex("#EFF9FF"),
                CornerRadius = 10f,
                HasShadow = false,
                HeightRequest = 28
            };
            Grid.SetColumn(checkTimesFrame, 1);

            // The badge text joins a fixed prefix, the bound CheckTimes value and a fixed suffix
            // in one label, so the number shares the badge styling.
            var checkTimesLabel = new Label
            {
                Margin = new Thickness(6, 0),
                Padding = new Thickness(2),
                FontAttributes = FontAttributes.Bold,
                FontSize = (double)FindStaticResource("TextSizeNormal"),
                TextColor = Color.FromHex("#6EA4E3"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        new Span { Text = "检查" },
                        CreateBoundSpan("CheckTimes"),
                        new Span { Text = "次" }
                    }
                }
            };
            checkTimesFrame.Content = checkTimesLabel;
            headerGrid.Children.Add(checkTimesFrame);
            itemLayout.Children.Add(headerGrid);

            var breedLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = (double)FindStaticResource("TextSizeTitle"),
                TextColor = Color.Black
            };
            breedLabel.SetBinding(Label.TextProperty, "ProductBreedName");
            itemLayout.Children.Add(breedLabel);

            var customerLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 6
            };

            var notGotoShopFrame = new Frame
            {
                Padding = new Thickness(0),
                BackgroundColor = Color.FromHex("#FFF1D6"),
                CornerRadius = 8f,
                HasShadow = false,
                HeightRequest = 16
            };
            // The badge is shown only while the item's NotGotoShop value is true.
            notGotoShopFrame.SetBinding(VisualElement.IsVisibleProperty, "NotGotoShop");
            notGotoShopFrame.Content = new Label
            {
                Margin = new Thickness(5, 0),
                FontSize = (double)FindStaticResource("TextSize10"),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = "不到店",
                TextColor = Color.FromHex("#F59D00"),
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            customerLayout.Children.Add(notGotoShopFrame);

            var customerLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = (double)FindStaticResource("TextSizeNormal"),
                TextColor = Color.FromHex("#333333")
            };
            customerLabel.SetBinding(Label.TextProperty, "CustomerName");
            customerLayout.Children.Add(customerLabel);
            itemLayout.Children.Add(customerLayout);

            var activityGrid = new Grid
            {
                ColumnSpacing = 0,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            // With no column set, this caption sits in column 0, the auto column sized to its
            // text.
            activityGrid.Children.Add(new Label
            {
                FontSize = (double)FindStaticResource("TextSizeSmall"),
                Text = "活动：",
                TextColor = SecondaryTextColor
            });

            var activityNameLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 6
            };
            Grid.SetColumn(activityNameLayout, 1);
            activityNameLayout.Children.Add(new Image
            {
                HeightRequest = 12,
                Source = ImageSource.FromFile("ICON_ACTIVITY.png"),
                WidthRequest = 12
            });

            // A single line with tail truncation keeps long activity names from wrapping the row
            // taller.
            var activityNameLabel = new Label
            {
                FontSize = (double)FindStaticResource("TextSizeSmall"),
                LineBreakMode = LineBreakMode.TailTruncation,
                MaxLines = 1,
                TextColor = SecondaryTextColor
            };
            activityNameLabel.SetBinding(Label.TextProperty, "ActivityName");
            activityNameLayout.Children.Add(activityNameLabel);
            activityGrid.Children.Add(activityNameLayout);
            itemLayout.Children.Add(activityGrid);

            itemLayout.Children.Add(new Label
            {
                FontSize = (double)FindStaticResource("TextSizeSmall"),
                TextColor = SecondaryTextColor,
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        new Span { Text = "单号：" },
                        CreateBoundSpan("ActivityCode")
                    }
                }
            });

            itemLayout.Children.Add(new Label
            {
                FontSize = (double)FindStaticResource("TextSizeSmall"),
                TextColor = SecondaryTextColor,
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        new Span { Text = "时间：" },
                        CreateBoundSpan("StartTime", "{0:yyyy.MM.dd}"),
                        new Span { Text = " - " },
                        CreateBoundSpan("FinishTime", "{0:yyyy.MM.dd}")
                    }
                }
            });

            var executionLabel = new Label
            {
                FontSize = (double)FindStaticResource("TextSizeSmall"),
                TextColor = SecondaryTextColor,
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        new Span { Text = "执行：" },
                        CreateBoundSpan("CheckCount"),
                        new Span { Text = "/" },
                        CreateBoundSpan("ApplyCount", "{0:F0}")
                    }
                }
            };
            // The execution line depends on the same NotGotoShop flag as the badge, so both appear
            // or hide together.
            executionLabel.SetBinding(VisualElement.IsVisibleProperty, "NotGotoShop");
            itemLayout.Children.Add(executionLabel);

            var separator = new BoxView
            {
                Margin = new Thickness(0, 16, 0, 0),
                BackgroundColor = Color.FromHex("#F5F5F5"),
                HeightRequest = 1
            };
            // The inverse converter hides the separator when IsLastItem is true, so no line is
            // drawn under the final row.
            separator.SetBinding(VisualElement.IsVisibleProperty, "IsLastItem",
                converter: (IValueConverter)FindStaticResource("BooleanInverseConverter"));
            itemLayout.Children.Add(separator);

            return itemLayout;
        }

        /// <summary>
        /// Static because it touches no page state; the path resolves against the BindingContext
        /// the span inherits from its label. A null stringFormat leaves the bound value's own text
        /// unchanged.
        /// </summary>
        private static Span CreateBoundSpan(string path, string stringFormat = null)
        {
            var span = new Span();
            span.SetBinding(Span.TextProperty, path, stringFormat: stringFormat);
            return span;
        }

        /// <summary>
        /// Page-level resources win over application-level ones under the same key. Returns null
        /// when neither holds the key or when no current Application exists; callers that cast to
        /// double then fail.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            var appResources = Application.Current?.Resources;
            if (appResources != null && appResources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
