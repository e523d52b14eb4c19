/*
 * Builds, in code, the row template for the photo recognition result list: a white header holding
 * the bound title, description and a colored status tag, above an orange warning strip. Each
 * visual binds to properties of the row's binding context (Title, Description, Approved,
 * ResultText, Message), with visibility and colors produced by converters that FindResource
 * fetches by key. Those lookups run inside the template factory, so the keys must be resolvable
 * when each row is built, not only when the template is created.
 */
using LanvoBex.Mobile.Core.ViewModels.Activities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Activities
{
    public partial class ActivityPhotoRecognizeResultPage : ContentPage
    {
        private DataTemplate CreateRecognizeItemTemplate()
        {
            // The factory runs once per created row, so every row gets its own control tree and
            // performs its own converter lookups.
            return new DataTemplate(() =>
            {
                var root = new StackLayout { Spacing = 0d };

                // The star column gives the text stack all leftover width, while the auto column
                // shrinks to the size of the status tag.
                var headerGrid = new Grid
                {
                    Padding = new Thickness(20d, 16d),
                    BackgroundColor = Color.White,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto }
                    }
                };

                var textStack = new StackLayout { Spacing = 0d };

                var titleLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 16d,
                    TextColor = Color.FromHex("#333333"),
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                titleLabel.SetBinding(Label.TextProperty, new Binding("Title"));
                textStack.Children.Add(titleLabel);

                var descriptionLabel = new Label
                {
                    FontSize = 12d,
                    TextColor = Color.FromHex("#666666"),
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                // Visibility and text are bound separately to Description, so the label's
                // visibility follows the converter's result rather than its own text.
                descriptionLabel.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("Description", converter: FindResource<IValueConverter>("IsNotNullOrEmptyConverter")));
                descriptionLabel.SetBinding(Label.TextProperty, new Binding("Description"));
                textStack.Children.Add(descriptionLabel);

                // No column is set on the text stack, so it stays in column 0, the star column.
                headerGrid.Children.Add(textStack);

                var tagFrame = new Frame
                {
                    Padding = new Thickness(0d),
                    CornerRadius = 4f,
                    HasShadow = false,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                // Places the tag in the auto-width column at the right of the header.
                Grid.SetColumn(tagFrame, 1);
                // Background and text color both derive from Approved through the same converter,
                // differing only in the parameter key, so one value drives the whole tag style.
                tagFrame.SetBinding(VisualElement.BackgroundColorProperty,
                    new Binding("Approved",
                        converter: FindResource<IValueConverter>("StaticResourceConverter"),
                        converterParameter: "ActivityCheckTagFrameColor"));
                tagFrame.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("Approved", converter: FindResource<IValueConverter>("IsNotNullOrEmptyConverter")));

                var resultLabel = new Label
                {
                    Margin = new Thickness(4d, 2d),
                    FontSize = 12d
                };
                // ResultText is bound separately from Approved, so the tag's wording and its
                // colors can change independently.
                resultLabel.SetBinding(Label.TextProperty, new Binding("ResultText", BindingMode.OneWay));
                resultLabel.SetBinding(Label.TextColorProperty,
                    new Binding("Approved",
                        converter: FindResource<IValueConverter>("StaticResourceConverter"),
                        converterParameter: "ActivityCheckTagTextColor"));
                tagFrame.Content = resultLabel;

                headerGrid.Children.Add(tagFrame);
                root.Children.Add(headerGrid);

                var warningStack = new StackLayout
                {
                    Padding = new Thickness(20d, 16d),
                    BackgroundColor = Color.FromHex("#FFF4D8"),
                    Orientation = StackOrientation.Horizontal
                };
                // The strip's visibility is the result of the AllEqualConverter over three values
                // derived from Approved, its inverse and Message, each passed through its own
                // converter first.
                warningStack.SetBinding(VisualElement.IsVisibleProperty, new MultiBinding
                {
                    Converter = FindResource<IMultiValueConverter>("AllEqualConverter"),
                    Bindings =
                    {
                        new Binding("Approved", converter: FindResource<IValueConverter>("IsNotNullOrEmptyConverter")),
                        new Binding("Approved", converter: FindResource<IValueConverter>("BooleanInverseConverter")),
                        new Binding("Message", converter: FindResource<IValueConverter>("StringNotNullOrEmptyConverter"))
                    }
                });

                // The string source is implicitly converted to an image source that loads by that
                // name.
                var warningImage = new Image
                {
                    HeightRequest = 14d,
                    Source = "ICON_WARNING_ORANGE_14",
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    WidthRequest = 14d
                };
                warningStack.Children.Add(warningImage);

                var messageLabel = new Label
                {
                    FontSize = 14d,
                    TextColor = Color.FromHex("#F09E00"),
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                messageLabel.SetBinding(Label.TextProperty, new Binding("Message"));
                warningStack.Children.Add(messageLabel);

                root.Children.Add(warningStack);
                return root;
            });
        }

        /// <summary>
        /// Page resources take precedence, so a page-level converter with the same key overrides
        /// the application-wide one.
        /// </summary>
        private T FindResource<T>(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                // The cast throws if the stored resource is not of type T.
                return (T)value;
            }
            // Fallback requires Application.Current to be set.
            return (T)Application.Current.Resources[key];
        }
    }
}
