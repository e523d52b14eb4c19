/*
 * Builds, in code, a collapsible card for one product line, with every value bound to whatever
 * BindingContext the card receives. The header shows the line name and activity count, the
 * invested amount or a masked version of it, and a fold icon. Tapping anywhere on the header runs
 * the bound ChangeDetailVisibilityCommand. The ShowDetail value then both swaps the icon and shows
 * or hides the list of Items. Each entry in that list is drawn by CreateActivityItemView.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Activities
{
    [EventTrack("ShopActivityListPage")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShopActivityListPage : ContentPage
    {
        public ShopActivityListPage()
        {
            InitializeComponent ();
        }

        /// <summary>
        /// Sets no BindingContext of its own, so every binding here resolves against the object the
        /// returned view inherits, such as one product line item when used in a list.
        /// </summary>
        private View CreateProductLineView()
        {
            // Columns are a 2-unit accent bar, a star-sized title that takes the leftover width,
            // then auto-sized amount and icon. The marker is added without Grid.SetColumn, so it
            // falls in column 0.
            var header = new Grid
            {
                Margin = new Thickness(2, 16, 12, 16),
                ColumnSpacing = 8,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(2) },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };

            // Attached to the whole header rather than the icon, so a single tap anywhere on the
            // row toggles the details.
            var toggleDetail = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            toggleDetail.SetBinding(TapGestureRecognizer.CommandProperty, "ChangeDetailVisibilityCommand");
            header.GestureRecognizers.Add(toggleDetail);

            var marker = new BoxView
            {
                BackgroundColor = (Color)FindStaticResource("PrimaryColor"),
                CornerRadius = new CornerRadius(1),
                HeightRequest = 14
            };
            header.Children.Add(marker);

            var nameSpan = new Span();
            nameSpan.SetBinding(Span.TextProperty, "ProductLineName");
            var countSpan = new Span();
            // With ActivityCount 5 this span reads " (5)", so the title appears as the name
            // followed by "(5)".
            countSpan.SetBinding(Span.TextProperty, new Binding("ActivityCount", stringFormat: " ({0})"));
            var title = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = (double)FindStaticResource("TextSizeNormal"),
                TextColor = Color.Black,
                FormattedText = new FormattedString { Spans = { nameSpan, countSpan } }
            };
            Grid.SetColumn(title, 1);
            header.Children.Add(title);

            var amountSpan = new Span { TextColor = Color.FromHex("#666666") };
            // The F2 format fixes two decimals, so an Amount of 12.5 shows as "¥ 12.50".
            amountSpan.SetBinding(Span.TextProperty, new Binding("Amount", stringFormat: "¥ {0:F2}"));
            var amount = new Label
            {
                FontSize = (double)FindStaticResource("TextSizeNormal"),
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        new Span { Text = "投入金额：", TextColor = Color.FromHex("#999999") },
                        amountSpan
                    }
                }
            };
            // Visible only when HideAmount is false, through the inverse converter. It shares
            // column 2 with the masked label below, whose visibility binds directly to HideAmount,
            // so the two swap places.
            amount.SetBinding(IsVisibleProperty, new Binding("HideAmount", converter: (IValueConverter)FindStaticResource("BooleanInverseConverter")));
            Grid.SetColumn(amount, 2);
            header.Children.Add(amount);

            var hiddenAmount = new Label
            {
                FontSize = (double)FindStaticResource("TextSizeNormal"),
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        new Span { Text = "投入金额：", TextColor = Color.FromHex("#999999") },
                        new Span { Text = "¥ ***", TextColor = Color.FromHex("#666666") }
                    }
                }
            };
            hiddenAmount.SetBinding(IsVisibleProperty, "HideAmount");
            Grid.SetColumn(hiddenAmount, 2);
            header.Children.Add(hiddenAmount);

            var foldIcon = new Image
            {
                HeightRequest = 14,
                WidthRequest = 14,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // One trigger for each boolean value of ShowDetail sets the icon source. If ShowDetail
            // matches neither value, no source is set.
            var unfoldTrigger = new DataTrigger(typeof(Image)) { Binding = new Binding("ShowDetail"), Value = true };
            unfoldTrigger.Setters.Add(new Setter { Property = Image.SourceProperty, Value = ImageSource.FromFile("UNFOLD.png") });
            foldIcon.Triggers.Add(unfoldTrigger);
            var foldTrigger = new DataTrigger(typeof(Image)) { Binding = new Binding("ShowDetail"), Value = false };
            foldTrigger.Setters.Add(new Setter { Property = Image.SourceProperty, Value = ImageSource.FromFile("FOLD.png") });
            foldIcon.Triggers.Add(foldTrigger);
            Grid.SetColumn(foldIcon, 3);
            header.Children.Add(foldIcon);

            var items = new StackLayout();
            items.SetBinding(BindableLayout.ItemsSourceProperty, "Items");
            // Bound to the same ShowDetail value as the icon triggers, so the list and the icon
            // change together.
            items.SetBinding(IsVisibleProperty, "ShowDetail");
            BindableLayout.SetItemTemplate(items, new DataTemplate(CreateActivityItemView));

            var card = new Frame
            {
                Padding = new Thickness(0),
                CornerRadius = 4,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Content = new StackLayout { Children = { header, items } }
            };

            // The bottom padding is 0, so when cards are stacked, only the next card's top padding
            // of 8 separates them.
            return new Grid
            {
                Padding = new Thickness(8, 8, 12, 0),
                Children = { card }
            };
        }
    }
}
