/*
 * Builds the list template for one shop-activity group: a tappable header row above a collapsible
 * list of activity rows. Every element binds by property name to the group's binding context
 * (ChangeDetailVisibilityCommand, ActivityCount, HideAmount, Amount, ShowDetail, Items). The
 * header tap runs the command, and ShowDetail both switches the fold icon and shows or hides the
 * rows. Sizes and colours come from the page's resources first, then the application's, and each
 * row's visuals come from CreateActivityItemTemplate.
 */
using LanvoBex.Mobile.Core.ViewModels.Activities;
using System;
using LanvoBex.Mobile.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Activities
{
    public partial class ShopActivityListPage : ContentPage
    {
        /// <summary>
        /// The factory lambda runs once per realized item, so each group gets its own header,
        /// triggers and item layout; only the looked-up resource values are shared.
        /// </summary>
        private DataTemplate CreateShopActivityTemplate()
        {
            // Checks this page's Resources first so the page can override a shared value, then
            // indexes the application dictionary directly rather than testing it, so each key is
            // expected to exist in one of the two.
            object FindResource(string key)
            {
                if (Resources != null && Resources.TryGetValue(key, out var value))
                {
                    return value;
                }
                return Application.Current.Resources[key];
            }

            return new DataTemplate(() =>
            {
                // Four columns: a 2-unit accent bar, the title taking the remaining width, then
                // the amount and the fold icon, each sized to its content.
                var header = new Grid
                {
                    Margin = new Thickness(2, 16, 12, 16),
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(2) },
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Auto }
                    },
                    ColumnSpacing = 8,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };

                // The header changes no visibility itself; it only invokes the bound command, and
                // the fold icon and item list react solely to ShowDetail.
                var headerTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                headerTap.SetBinding(TapGestureRecognizer.CommandProperty, "ChangeDetailVisibilityCommand");
                header.GestureRecognizers.Add(headerTap);

                header.Children.Add(new BoxView
                {
                    BackgroundColor = (Color)FindResource("PrimaryColor"),
                    CornerRadius = 1,
                    HeightRequest = 14
                });

                // The title joins a fixed text span with a bound count span; with ActivityCount 3
                // the format " ({0})" appends " (3)".
                var titleLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = (double)FindResource("TextSizeNormal"),
                    TextColor = Color.Black
                };
                Grid.SetColumn(titleLabel, 1);
                var countSpan = new Span();
                countSpan.SetBinding(Span.TextProperty, "ActivityCount", stringFormat: " ({0})");
                titleLabel.FormattedText = new FormattedString
                {
                    Spans =
                    {
                        new Span { Text = "促销员" },
                        countSpan
                    }
                };
                header.Children.Add(titleLabel);

                // Two labels share column 2 with opposite visibility: this one shows when
                // HideAmount is false, through the inverse converter, and formats Amount with two
                // decimals, so 12.5 becomes "¥ 12.50".
                var amountLabel = new Label
                {
                    FontSize = (double)FindResource("TextSizeNormal")
                };
                Grid.SetColumn(amountLabel, 2);
                amountLabel.SetBinding(VisualElement.IsVisibleProperty, "HideAmount",
                    converter: (IValueConverter)FindResource("BooleanInverseConverter"));
                var amountSpan = new Span { TextColor = Color.FromHex("#666666") };
                amountSpan.SetBinding(Span.TextProperty, "Amount", stringFormat: "¥ {0:F2}");
                amountLabel.FormattedText = new FormattedString
                {
                    Spans =
                    {
                        new Span { Text = "投入金额：", TextColor = Color.FromHex("#999999") },
                        amountSpan
                    }
                };
                header.Children.Add(amountLabel);

                // Masked twin of the amount label, visible only when HideAmount is true, so the
                // bound amount is not displayed in that state.
                var hiddenAmountLabel = new Label
                {
                    FontSize = (double)FindResource("TextSizeNormal")
                };
                Grid.SetColumn(hiddenAmountLabel, 2);
                hiddenAmountLabel.SetBinding(VisualElement.IsVisibleProperty, "HideAmount");
                hiddenAmountLabel.FormattedText = new FormattedString
                {
                    Spans =
                    {
                        new Span { Text = "投入金额：", TextColor = Color.FromHex("#999999") },
                        new Span { Text = "¥ ***", TextColor = Color.FromHex("#666666") }
                    }
                };
                header.Children.Add(hiddenAmountLabel);

                var foldImage = new Image
                {
                    HeightRequest = 14,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    WidthRequest = 14
                };
                Grid.SetColumn(foldImage, 3);
                // Two triggers on ShowDetail choose the icon: true gives UNFOLD.png, false gives
                // FOLD.png; since Source is set nowhere else, a value matching neither, such as
                // null before binding, leaves the image empty.
                var unfoldTrigger = new DataTrigger(typeof(Image))
                {
                    Binding = new Binding("ShowDetail"),
                    Value = true
                };
                unfoldTrigger.Setters.Add(new Setter { Property = Image.SourceProperty, Value = ImageSource.FromFile("UNFOLD.png") });
                foldImage.Triggers.Add(unfoldTrigger);
                var foldTrigger = new DataTrigger(typeof(Image))
                {
                    Binding = new Binding("ShowDetail"),
                    Value = false
                };
                foldTrigger.Setters.Add(new Setter { Property = Image.SourceProperty, Value = ImageSource.FromFile("FOLD.png") });
                foldImage.Triggers.Add(foldTrigger);
                header.Children.Add(foldImage);

                // Rows are generated from Items with the item template and shown only while
                // ShowDetail is true, so collapsing hides them without removing them.
                var itemsLayout = new StackLayout();
                itemsLayout.SetBinding(BindableLayout.ItemsSourceProperty, "Items");
                itemsLayout.SetBinding(VisualElement.IsVisibleProperty, "ShowDetail");
                BindableLayout.SetItemTemplate(itemsLayout, CreateActivityItemTemplate());

                var content = new StackLayout
                {
                    Children =
                    {
                        header,
                        itemsLayout
                    }
                };

                var frame = new Frame
                {
                    Padding = 0,
                    CornerRadius = 4,
                    HasShadow = false,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Content = content
                };

                // The outer grid has no bottom padding, so the next card's top padding of 8 forms
                // the gap between cards.
                return new Grid
                {
                    Padding = new Thickness(8, 8, 12, 0),
                    Children = { frame }
                };
            });
        }
    }
}
