/*
 * Builds in code the row template for a list of visits: a bold bound name with a fixed tag, the
 * bound content, a footer with the formatted date and a reply button, then a divider, all in one
 * ViewCell. Fonts and colors come from FindResource, which checks the page's resources before the
 * application's. The reply command is taken from the page element named viewModel, so the template
 * should be built after the page's XAML has loaded and that name can be found.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    public partial class CKAVisitOrActionListPage : BasePage
    {
        /// <summary>
        /// Each call makes a fresh control tree; bindings without an explicit source resolve
        /// against the row item that the list sets as the cell's BindingContext.
        /// </summary>
        private ViewCell LoadVisitItemTemplate()
        {
            var nameLabel = new NoFontPaddingLabel
            {
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                FontSize = (double)FindResource("TextSizeNormal"),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            nameLabel.SetBinding(Label.TextProperty, "VisitName");

            var tagLabel = new Label
            {
                FontSize = 12.0,
                TextColor = (Color)FindResource("TextColorDrak"),
                Text = "拜访"
            };

            var tagFrame = new Frame
            {
                BackgroundColor = Color.FromHex("#F2F2F2"),
                HasShadow = false,
                Padding = new Thickness(4.0, 2.0),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                CornerRadius = 2f,
                Content = tagLabel
            };

            var headerLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            headerLayout.Children.Add(nameLabel);
            headerLayout.Children.Add(tagFrame);

            var contentLabel = new NoFontPaddingLabel
            {
                TextColor = (Color)FindResource("TextColorDrak"),
                FontSize = (double)FindResource("TextSizeNormal")
            };
            contentLabel.SetBinding(Label.TextProperty, "VisitContent");

            var dateLabel = new NoFontPaddingLabel
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            // The format string goes to the DateConverter resource as its parameter; how VisitDate
            // becomes text is up to that converter.
            dateLabel.SetBinding(Label.TextProperty, new Binding("VisitDate", converter: (IValueConverter)FindResource("DateConverter"), converterParameter: "yyyy/MM/dd"));
            dateLabel.TextColor = (Color)FindResource("TextColorGray");
            dateLabel.FontSize = (double)FindResource("TextSizeNormal");

            var replyButton = new Button
            {
                HorizontalOptions = LayoutOptions.End,
                HeightRequest = 25.0,
                WidthRequest = 50.0,
                Padding = new Thickness(2.0, 2.0),
                BackgroundColor = (Color)FindResource("PrimaryColor"),
                FontSize = (double)FindResource("TextSizeNormal"),
                TextColor = Color.White,
                CornerRadius = 2,
                Text = (string)((IMarkupExtension)new LocalizationExtension { Text = "Reply" }).ProvideValue(null)
            };
            // The explicit source points at the page's view model rather than the row, because the
            // row's binding context is the item itself.
            replyButton.SetBinding(Button.CommandProperty, new Binding("OpenReplyToVisitCommand", source: FindByName("viewModel")));
            // "." binds the whole row item, so the command receives the visit being replied to.
            replyButton.SetBinding(Button.CommandParameterProperty, ".");

            var footerLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            footerLayout.Children.Add(dateLabel);
            footerLayout.Children.Add(replyButton);

            // The top margin of 12 separates rows; the padding of 12 applies on all four sides.
            var itemLayout = new StackLayout
            {
                Margin = new Thickness(0.0, 12.0, 0.0, 0.0),
                Padding = new Thickness(12.0, 12.0),
                Spacing = 12.0,
                Orientation = StackOrientation.Vertical
            };
            itemLayout.Children.Add(headerLayout);
            itemLayout.Children.Add(contentLabel);
            itemLayout.Children.Add(footerLayout);
            itemLayout.Children.Add(new DividerLayout());

            return new ViewCell { View = itemLayout };
        }

        private object FindResource(string key)
        {
            // Page-level entries win over application entries with the same key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            // The application dictionary is read through its indexer without TryGetValue, so a key
            // absent from both dictionaries is not returned as null here.
            return Application.Current.Resources[key];
        }
    }
}
