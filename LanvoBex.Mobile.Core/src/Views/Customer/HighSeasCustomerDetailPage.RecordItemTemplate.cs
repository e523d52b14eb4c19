/*
 * Builds in code the data template for each record row on the customer detail page. A row shows a
 * single-line distributor name, then a horizontal row with the date, a separator, the bold
 * modifier name, another separator and the bold customer name, then a divider. The helpers share
 * one resource lookup and one font-size helper, and all bindings use bare paths, so they resolve
 * against each row's binding context.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.Views.Base;
using Microsoft.AppCenter.Analytics;
using System.Reactive.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;
using Application = Xamarin.Forms.Application;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    /// <summary>
    /// 大海渐台客戶資料檢視
    /// </summary>
    public partial class HighSeasCustomerDetailPage : ToolbarPage
    {
        /// <summary>
        /// 紀錄項目範本
        /// </summary>
        private DataTemplate CreateRecordItemTemplate()
        {
            // The factory runs once per realized item, so every row gets its own new controls and
            // no view instance is shared between rows.
            return new DataTemplate(() =>
            {
                var layout = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Padding = new Thickness(24d, 0d)
                };

                // One line with tail truncation keeps long distributor names from growing the row
                // height.
                var distributorLabel = new Label
                {
                    FontSize = AutoZoom("14"),
                    TextColor = Color.Black,
                    Margin = new Thickness(0d, 20d, 0d, 0d),
                    MaxLines = 1,
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                distributorLabel.SetBinding(Label.TextProperty, "DistributorName");
                layout.Children.Add(distributorLabel);

                var infoLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(0d, 10d, 0d, 0d),
                    Spacing = 8d
                };

                var dateLabel = new Label
                {
                    TextColor = (Color)FindResource("TextColor666Gray"),
                    FontSize = AutoZoom("14")
                };
                // The resource converter formats RelateDate using the parameter "yyyy-MM-dd"; the
                // cast fails if that resource holds another type.
                dateLabel.SetBinding(Label.TextProperty, new Binding("RelateDate",
                    converter: (IValueConverter)FindResource("DateTimeConverter"),
                    converterParameter: "yyyy-MM-dd"));
                infoLayout.Children.Add(dateLabel);

                // Separators go only between values, so the row reads as date | modifier |
                // customer.
                infoLayout.Children.Add(CreateSeparator());
                infoLayout.Children.Add(CreateBoldInfoLabel("ModifyUserName"));
                infoLayout.Children.Add(CreateSeparator());
                infoLayout.Children.Add(CreateBoldInfoLabel("CustName"));

                layout.Children.Add(infoLayout);

                layout.Children.Add(new DividerLayout
                {
                    Margin = new Thickness(0d, 20d, 0d, 0d)
                });

                return layout;
            });
        }

        /// <summary>
        /// Both ModifyUserName and CustName use this gray, bold, zoomed-size label; only the
        /// binding path differs.
        /// </summary>
        private Label CreateBoldInfoLabel(string path)
        {
            var label = new Label
            {
                TextColor = (Color)FindResource("TextColor666Gray"),
                FontSize = AutoZoom("14"),
                FontAttributes = FontAttributes.Bold
            };
            label.SetBinding(Label.TextProperty, path);
            return label;
        }

        /// <summary>
        /// Gives a thin 1 by 12 vertical bar, centered in the horizontal row.
        /// </summary>
        private BoxView CreateSeparator()
        {
            return new BoxView
            {
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 12d,
                WidthRequest = 1d,
                BackgroundColor = (Color)FindResource("BorderColor")
            };
        }

        private static double AutoZoom(string value)
        {
            // Evaluates the markup extension directly with no service provider and unboxes the
            // result, so any non-double result throws.
            return (double)((IMarkupExtension)new AutoZoomExtension { Value = value }).ProvideValue(null);
        }

        private object FindResource(string key)
        {
            // Page resources win; otherwise the application dictionary's indexer is used, which
            // throws if the key is missing there too.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;

            return Application.Current.Resources[key];
        }
    }
}
