/*
 * Builds the page for choosing an order, setting its title from localized resources and creating
 * the row layout for each order entirely in code. LoadDataTemplate returns a ViewCell containing a
 * card with a header (shop name and status tag), the order number, a horizontally scrolling
 * product strip and a footer with the product count and total. Every visual piece binds to
 * properties of the row's order object. Styles, colors and converters are resolved through
 * FindResource, which checks root's resources before the application's. Taps go to
 * root.ItemClicked, and the product strip reuses the same root through a nested
 * ProductItemTemplate.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views.Base;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder
{
    public partial class SelectSedoPage : BasePage
    {
        public SelectSedoPage ()
        {
            // InitializeComponent comes first so the page's XAML-defined content and resources
            // exist before anything else touches the page.
            InitializeComponent ();
            this.Title=Resource.SelectSedoOrder;
        }

        private sealed partial class OrderItemTemplate
        {
            /// <summary>
            /// Called each time a row is needed, so every call builds a fresh, independent cell
            /// tree. Its return value is a ViewCell, which is the cell type list-style views expect
            /// from a DataTemplate.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var cell = new ViewCell();

                var card = new CustomFrame();
                // If the key is missing, FindResource returns null and the cast yields a null
                // Style, so the card falls back to default frame styling.
                card.Style = (Style)FindResource("FrameOrderItemCard");

                var content = new StackLayout { Spacing = 0 };
                var tap = new TapGestureRecognizer();
                // The recognizer sits on the inner stack rather than the card. A tap anywhere in
                // that stack calls root.ItemClicked with the stack as sender, and the stack
                // inherits the row's order as its BindingContext.
                tap.Tapped += root.ItemClicked;
                content.GestureRecognizers.Add(tap);

                // Header: shop name and status tag
                var header = new StackLayout { Orientation = StackOrientation.Horizontal };

                var shopName = new Label
                {
                    HorizontalOptions = LayoutOptions.Start,
                    TextColor = Color.FromHex("#333333"),
                    FontAttributes = FontAttributes.Bold,
                    FontSize = Zoom("16"),
                    VerticalOptions = LayoutOptions.Center
                };
                shopName.SetBinding(Label.TextProperty, new Binding("ShopName"));
                header.Children.Add(shopName);

                var statusFrame = new Frame
                {
                    Style = (Style)FindResource("FrameTag"),
                    Margin = new Thickness(0, 6, 4, 0),
                    HorizontalOptions = LayoutOptions.EndAndExpand
                };

                var statusLabel = new Label
                {
                    Style = (Style)FindResource("LabelTag"),
                    MinimumWidthRequest = 50
                };
                statusLabel.SetBinding(Label.TextProperty, new Binding("StatusText"));
                // StatusId is routed through a converter to pick the tag's text color, while
                // StatusText supplies the wording.
                statusLabel.SetBinding(Label.TextColorProperty, new Binding("StatusId", converter: (IValueConverter)FindResource("OrderStatusTagColorConverter")));
                statusFrame.Content = statusLabel;
                header.Children.Add(statusFrame);

                content.Children.Add(header);

                // Order number
                var orderNumLabel = new Label
                {
                    TextColor = (Color)FindResource("TextColor666Gray"),
                    FontSize = Zoom("12"),
                    Margin = new Thickness(0, 0, 0, 4)
                };
                // The order number is split into a fixed caption span and a bound span, so only
                // the number changes from row to row.
                var orderNumText = new FormattedString();
                orderNumText.Spans.Add(new Span { Text = "订单号：" });
                var orderNumSpan = new Span();
                orderNumSpan.SetBinding(Span.TextProperty, new Binding("OrderNum"));
                orderNumText.Spans.Add(orderNumSpan);
                orderNumLabel.FormattedText = orderNumText;
                content.Children.Add(orderNumLabel);

                // Products
                var productsScroll = new ScrollView
                {
                    Orientation = ScrollOrientation.Horizontal,
                    Margin = new Thickness(0, 10),
                    HorizontalScrollBarVisibility = ScrollBarVisibility.Never
                };

                var productsLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
                productsLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("Products"));
                var productTemplate = new ProductItemTemplate();
                // Passing the same root lets product cells resolve resources and handlers exactly
                // as order cells do.
                productTemplate.root = root;
                BindableLayout.SetItemTemplate(productsLayout, new DataTemplate(productTemplate.LoadDataTemplate));
                productsScroll.Content = productsLayout;
                content.Children.Add(productsScroll);

                // Footer: product count and total amount
                var footer = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 0
                };

                var footerLabelStyle = new Style(typeof(Label));
                footerLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Black });
                footerLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Zoom("14") });
                footerLabelStyle.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
                footerLabelStyle.Setters.Add(new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center });
                footerLabelStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
                // The style has no key, so it acts as an implicit style for footer labels without
                // their own Style. Values set directly on a label win over it. For example,
                // amountLabel keeps its red color and 16-based size but still takes the bold
                // attribute from this style.
                footer.Resources.Add(footerLabelStyle);

                var summary = new StackLayout
                {
                    Spacing = 0,
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.EndAndExpand
                };

                var countLabel = new Label();
                // The format string is fetched once per built cell. If Products holds 3 items, the
                // binding fills that count into the format's placeholder.
                var countFormat = (string)new LocalizationExtension { Text = "ProductTotalFormat" }.ProvideValue(null);
                countLabel.SetBinding(Label.TextProperty, new Binding("Products.Count", stringFormat: countFormat));
                summary.Children.Add(countLabel);

                var separator = new Label
                {
                    Text = "  |  ",
                    FontSize = Zoom("16")
                };
                summary.Children.Add(separator);

                var totalCaption = new Label { Text = "合计金额 " };
                summary.Children.Add(totalCaption);

                var amountLabel = new Label
                {
                    TextColor = Color.FromHex("#FF3333"),
                    FontSize = Zoom("16")
                };
                amountLabel.SetBinding(Label.TextProperty, new Binding("Amount", converter: (IValueConverter)FindResource("CurrencyConverter")));
                summary.Children.Add(amountLabel);

                footer.Children.Add(summary);
                content.Children.Add(footer);

                card.Content = content;
                cell.View = card;
                return cell;
            }

            private static double Zoom(string value)
            {
                // Passes the text value to AutoZoomExtension without a service provider and casts
                // the result straight to double, so the extension must return a double for this
                // input.
                return (double)new AutoZoomExtension { Value = value }.ProvideValue(null);
            }

            private object FindResource(string key)
            {
                // The root lookup runs first, so a key defined on root overrides an
                // application-wide key with the same name.
                if (root?.Resources != null && root.Resources.TryGetValue(key, out var value))
                {
                    return value;
                }
                if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                {
                    return value;
                }
                // Returning null rather than throwing leaves each caller's cast to decide how a
                // missing key behaves.
                return null;
            }
        }
    }
}
