/*
 * Builds the row layout for a list of customer-download items and wires each row's visuals and tap
 * to that item's properties: Title, CustomerListCount, IsDownLoad and DownLoadCommand. The
 * constructor loads the XAML and assigns a new CustomerDownLoadMainViewModel as the page's binding
 * context. CreateCustomerItemTemplate returns a DataTemplate whose factory builds a fresh ViewCell
 * for every row. Font sizes go through AutoZoom, and the "downloaded" badge's visibility converter
 * is found by key through FindConverter.
 */
using FFImageLoading;
using FFImageLoading.Cache;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.ViewModels.User;
using LanvoBex.Mobile.Stores;
using MvvmCross.Forms.Presenters.Attributes;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerDownLoadMainPage : ContentPage
    {
        public CustomerDownLoadMainPage()
        {
            // Runs first so the XAML-declared elements and resources exist before the view model
            // is attached.
            InitializeComponent();
            BindingContext = new CustomerDownLoadMainViewModel();
        }

        private DataTemplate CreateCustomerItemTemplate()
        {
            // The lambda runs once per realized cell, so no view instances are shared between
            // rows. Each cell's binding context is its list item, not the page's view model.
            return new DataTemplate(() =>
            {
                var tapGestureRecognizer = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                // The command path is looked up on the row's item, so each item must expose
                // DownLoadCommand.
                tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, "DownLoadCommand");
                // The "." path passes the whole bound item to the command as its parameter.
                tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");

                var titleLabel = new Label
                {
                    FontSize = AutoZoom("16"),
                    TextColor = Color.FromHex("#333333"),
                    FontAttributes = FontAttributes.Bold,
                    VerticalOptions = LayoutOptions.Center
                };
                titleLabel.SetBinding(Label.TextProperty, "Title");

                var countLabel = new Label
                {
                    FontSize = AutoZoom("16"),
                    TextColor = Color.FromHex("#333333"),
                    VerticalOptions = LayoutOptions.Center
                };
                countLabel.SetBinding(Label.TextProperty, "CustomerListCount");
                // The count is shown only while the item's IsDownLoad is true.
                countLabel.SetBinding(VisualElement.IsVisibleProperty, "IsDownLoad");

                var downloadedLabel = new Label
                {
                    Margin = new Thickness(4),
                    Text = "已下载",
                    FontSize = AutoZoom("10"),
                    TextColor = Color.FromHex("#F09500")
                };

                var downloadedFrame = new Frame
                {
                    HasShadow = false,
                    CornerRadius = 10f,
                    BackgroundColor = Color.FromHex("#FFF6E5"),
                    VerticalOptions = LayoutOptions.Center,
                    Padding = new Thickness(0),
                    Content = downloadedLabel
                };
                // The badge shows when the count converter, called with parameter "0", returns
                // true. If FindConverter returns null, the binding has no converter.
                downloadedFrame.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("CustomerListCount", converter: FindConverter("NumberGreaterThanConverter"), converterParameter: "0"));

                // While IsDownLoad matches "True", the setter swaps the button's image. When the
                // trigger stops matching, the image returns to the default set on the button
                // below.
                var downloadTrigger = new DataTrigger(typeof(Button))
                {
                    Binding = new Binding("IsDownLoad"),
                    Value = "True"
                };
                downloadTrigger.Setters.Add(new Setter
                {
                    Property = Button.ImageSourceProperty,
                    Value = ImageSource.FromFile("Icon_clearnData")
                });

                // The button only shows state. It starts disabled and has no command, so taps are
                // handled by the row's gesture recognizer.
                var downloadButton = new Button
                {
                    ImageSource = ImageSource.FromFile("Icon_down_data"),
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    IsEnabled = false,
                    BackgroundColor = Color.White
                };
                downloadButton.Triggers.Add(downloadTrigger);

                var rowLayout = new StackLayout
                {
                    Padding = new Thickness(12, 0),
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                rowLayout.GestureRecognizers.Add(tapGestureRecognizer);
                rowLayout.Children.Add(titleLabel);
                rowLayout.Children.Add(countLabel);
                rowLayout.Children.Add(downloadedFrame);
                rowLayout.Children.Add(downloadButton);

                var rowFrame = new Frame
                {
                    HasShadow = false,
                    CornerRadius = 10f,
                    Padding = new Thickness(0),
                    BackgroundColor = Color.White,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Content = rowLayout
                };
                Grid.SetRow(rowFrame, 0);

                // The bottom padding of 8 spaces consecutive rows apart. The single Auto row sizes
                // to the frame's content.
                var grid = new Grid
                {
                    Padding = new Thickness(8, 0, 8, 8),
                    RowDefinitions = { new RowDefinition { Height = GridLength.Auto } },
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                grid.Children.Add(rowFrame);

                return new ViewCell { View = grid };
            });
        }

        private static double AutoZoom(string value)
        {
            // Reuses the AutoZoom markup extension in code by calling ProvideValue with a null
            // service provider. The cast assumes the extension returns a double for a numeric
            // string such as "16".
            return (double)((IMarkupExtension)new AutoZoomExtension { Value = value }).ProvideValue(null);
        }

        private IValueConverter FindConverter(string key)
        {
            // The page's own resources are searched before the application's, so a page-level
            // entry overrides an app-wide one with the same key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value as IValueConverter;
            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value as IValueConverter;
            // Reached when neither dictionary holds the key. The "as" casts above also yield null
            // when the key exists but its value is not a converter.
            return null;
        }
    }
}
