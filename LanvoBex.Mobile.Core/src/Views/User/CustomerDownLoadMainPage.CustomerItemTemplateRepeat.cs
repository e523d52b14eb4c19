/*
 * Builds, in code, the list cell for one customer item: a padded grid holds a white rounded card,
 * and the card holds a horizontal row with the bound title, the bound count, a badge and a
 * download icon button. Tapping anywhere on the row runs the item's DownLoadCommand with the item
 * itself as the parameter. The count label and the badge show or hide together from
 * CustomerListCount, and a trigger swaps the button icon from IsDownLoad. AutoZoom supplies the
 * font sizes through AutoZoomExtension. FindConverter fetches converters from page or application
 * resources.
 */
namespace LanvoBex.Mobile.Core.Views.User
{
    using FFImageLoading.Forms;
    using Rg.Plugins.Popup.Services;
    using LanvoBex.Mobile.Common;
    using LanvoBex.Mobile.Component;
    using LanvoBex.Mobile.Component.Behaviors;
    using LanvoBex.Mobile.Core.Controls;
    using LanvoBex.Mobile.Core.Extensions;
    using LanvoBex.Mobile.Core.Models;
    using LanvoBex.Mobile.Core.ViewModels.User;
    using LanvoBex.Mobile.Stores;
    using Xamarin.CommunityToolkit.Extensions;
    using Xamarin.Forms;
    
    public partial class CustomerDownLoadMainPage : ContentPage
    {
        /// <summary>
        /// Each call builds a new, unshared cell tree. Every binding below resolves against the
        /// cell's BindingContext, which is the item being shown.
        /// </summary>
        private ViewCell CreateCustomerItemCell()
        {
            var grid = new Grid
            {
                Padding = new Thickness(8, 0, 8, 8),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var card = new Frame
            {
                HasShadow = false,
                CornerRadius = 10f,
                Padding = new Thickness(0),
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(card, 0);

            var row = new StackLayout
            {
                Padding = new Thickness(12, 0),
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            // DownLoadCommand is looked up on the item, not on the page, and the "." binding
            // passes the whole item as the command parameter.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("DownLoadCommand"));
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            row.GestureRecognizers.Add(tap);

            var titleLabel = new Label
            {
                FontSize = AutoZoom("16"),
                TextColor = Color.FromHex("#333333"),
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center
            };
            titleLabel.SetBinding(Label.TextProperty, new Binding("Title"));
            row.Children.Add(titleLabel);

            var countLabel = new Label
            {
                FontSize = AutoZoom("16"),
                TextColor = Color.FromHex("#333333"),
                VerticalOptions = LayoutOptions.Center
            };
            countLabel.SetBinding(Label.TextProperty, new Binding("CustomerListCount"));
            // The count label and the badge use the same binding, converter and parameter, so they
            // always appear or disappear together.
            countLabel.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("CustomerListCount", converter: FindConverter("NumberGreaterThanConverter"), converterParameter: "0"));
            row.Children.Add(countLabel);

            var badge = new Frame
            {
                HasShadow = false,
                CornerRadius = 10f,
                BackgroundColor = Color.FromHex("#FFF6E5"),
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(0)
            };
            badge.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("CustomerListCount", converter: FindConverter("NumberGreaterThanConverter"), converterParameter: "0"));
            badge.Content = new Label
            {
                Margin = new Thickness(4),
                Text = "已下载",
                FontSize = AutoZoom("10"),
                TextColor = Color.FromHex("#F09500")
            };
            row.Children.Add(badge);

            // The button has no command and starts disabled, and only its image changes. The
            // download action sits on the row's tap recognizer.
            var downloadButton = new Button
            {
                ImageSource = ImageSource.FromFile("Icon_down_data"),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center,
                IsEnabled = false,
                BackgroundColor = Color.White
            };
            // While IsDownLoad matches "True", the setter swaps in the other icon. When the
            // condition stops holding, the trigger restores the original image.
            var downloadedTrigger = new DataTrigger(typeof(Button))
            {
                Binding = new Binding("IsDownLoad"),
                Value = "True"
            };
            downloadedTrigger.Setters.Add(new Setter
            {
                Property = Button.ImageSourceProperty,
                Value = ImageSource.FromFile("Icon_clearnData")
            });
            downloadButton.Triggers.Add(downloadedTrigger);
            row.Children.Add(downloadButton);

            card.Content = row;
            grid.Children.Add(card);

            return new ViewCell { View = grid };
        }

        /// <summary>
        /// Runs the markup extension outside XAML by calling ProvideValue with no service provider.
        /// The explicit cast throws if the result is not a boxed double.
        /// </summary>
        private static double AutoZoom(string value)
        {
            var extension = new AutoZoomExtension { Value = value };
            return (double)((Xamarin.Forms.Xaml.IMarkupExtension)extension).ProvideValue(null);
        }

        private IValueConverter FindConverter(string key)
        {
            // Page resources are checked first. A key found there that is not a converter yields
            // null and does not fall back to the application.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value as IValueConverter;
            // The application dictionary's indexer throws when the key is missing, while a null
            // Application.Current yields null.
            return Application.Current?.Resources[key] as IValueConverter;
        }
    }
}
