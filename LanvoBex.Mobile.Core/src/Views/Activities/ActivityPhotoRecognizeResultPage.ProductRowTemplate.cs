/*
 * Builds, in code, the visual tree for one product row of the recognition results: a 40-unit image
 * column beside a text column, with a 1-unit divider underneath. Each element binds to a property
 * of the row's binding context (PhotoUrl, Name, Code, Unit, Quantity, Alert, IsLast), so the
 * returned grid shows data only once a context is assigned. Two value converters and the divider
 * style are looked up by key in application resources each time a row is built.
 */
using System;
using System.Linq;
using FFImageLoading.Cache;
using FFImageLoading.Forms;
using LanvoBex.Mobile.Core.ViewModels.Activities;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Activities
{
    public partial class ActivityPhotoRecognizeResultPage : ContentPage
    {
        private sealed partial class ProductRowTemplate
        {
            /// <summary>
            /// Returns a new, unshared tree on every call, so each list row gets its own controls
            /// and bindings.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // Row 0 sizes to its content, row 1 is a fixed 10-unit gap and row 2 holds the
                // divider; zero row spacing keeps these heights exact.
                Grid __main_grid = new Grid
                {
                    Padding = new Thickness(0, 10, 0, 0),
                    BackgroundColor = Color.White,
                    ColumnDefinitions = new ColumnDefinitionCollection() { new ColumnDefinition { Width = 40 }, new ColumnDefinition { Width = GridLength.Star } },
                    RowDefinitions = new RowDefinitionCollection()
                    {
                        new RowDefinition{Height=GridLength.Auto},
                        new RowDefinition{Height=10},
                        new RowDefinition{Height=1},
                    },
                    RowSpacing=0
                };

                // Fixed at 40 by 40 to match the first column; downsampling to view size keeps
                // decoded bitmaps small, and the same placeholder is shown while loading and on
                // failure.
                CachedImage icon_10 = new CachedImage
                {
                    Margin = new Thickness(0),
                    Aspect = Aspect.AspectFill,
                    CacheType = CacheType.All,
                    DownsampleToViewSize = true,
                    ErrorPlaceholder = "IMAGE_PLACEHOLDER",
                    HeightRequest = 40,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    LoadingPlaceholder = "IMAGE_PLACEHOLDER",
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    WidthRequest = 40
                };
                icon_10.SetBinding(CachedImage.SourceProperty, new Binding("PhotoUrl"));
                // Added without row or column settings, so it sits in row 0, column 0.
                __main_grid.Children.Add(icon_10);

                Label name_14 = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 14,
                    TextColor = new Color(0.20000000298023224, 0.20000000298023224, 0.20000000298023224, 1)
                };
                name_14.SetBinding(Label.TextProperty, new Binding("Name"));

                Label code_16 = new Label
                {
                    FontSize = 12,
                    TextColor = new Color(0.6000000238418579, 0.6000000238418579, 0.6000000238418579, 1),
                    VerticalOptions = LayoutOptions.EndAndExpand
                };
                // The string format puts a fixed prefix before the bound Code value.
                code_16.SetBinding(Label.TextProperty, new Binding("Code", stringFormat: "代码：{0}"));

                Span unit_19 = new Span
                {
                    FontSize = 12,
                    TextColor = new Color(0.6000000238418579, 0.6000000238418579, 0.6000000238418579, 1)
                };
                unit_19.SetBinding(Span.TextProperty, new Binding("Unit"));

                Span qty_21 = new Span
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 14
                };
                qty_21.SetBinding(Span.TextProperty, new Binding("Quantity"));

                // The spans render in order Unit, a fixed prefix, then Quantity, with only
                // Quantity in bold.
                Label qty_20 = new Label
                {
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    FormattedText = new FormattedString
                    {
                        Spans =
                        {
                            unit_19,
                            new Span
                            {
                                FontSize = 12,
                                Text = "面数：",
                                TextColor = new Color(0.6000000238418579, 0.6000000238418579, 0.6000000238418579, 1)
                            },
                            qty_21
                        }
                    }
                };
                // Placed in the inner grid's auto-width column, so the quantity keeps its natural
                // width and the code label takes the remaining star width.
                Grid.SetColumn(qty_20, 1);

                Grid grid = new Grid
                {
                    ColumnDefinitions = new ColumnDefinitionCollection() {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) }
                    },
                    Children =
                    {
                        code_16,
                        qty_20
                    }
                };

                Label alert_22 = new Label
                {
                    FontSize = 12,
                    TextColor = new Color(1, 0.7215686440467834, 0, 1)
                };
                // Hidden unless the converter reports Alert as non-empty, so rows without an alert
                // take no extra height.
                alert_22.SetBinding(VisualElement.IsVisibleProperty, new Binding("Alert", converter: Application.Current.Resources["IsNotNullOrEmptyConverter"] as IValueConverter));
                alert_22.SetBinding(Label.TextProperty, new Binding("Alert"));

                StackLayout layout_17 = new StackLayout
                {
                    Children =
                    {
                        name_14,
                        grid,
                        alert_22
                    }
                };
                // Stays in row 0 beside the image, in the star-width column.
                Grid.SetColumn(layout_17, 1);
                __main_grid.Children.Add(layout_17);

                BoxView bv_26 = new BoxView
                {
                    HeightRequest = 1
                };
                // Row 2 spanning both columns draws the line under the whole row, below the
                // 10-unit gap.
                Grid.SetRow(bv_26, 2);
                Grid.SetColumnSpan(bv_26, 2);
                // The inverse converter hides the divider when IsLast is true, so the final row
                // has no trailing line.
                bv_26.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLast", converter: Application.Current.Resources["BooleanInverseConverter"] as IValueConverter));
                bv_26.Style = Application.Current.Resources["StyleDivider"] as Style;
                __main_grid.Children.Add(bv_26);

                return __main_grid;
            }
        }
    }
}
