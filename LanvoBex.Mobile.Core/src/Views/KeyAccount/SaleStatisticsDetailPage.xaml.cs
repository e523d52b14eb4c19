/*
 * Builds in code the list cell for a sale statistics item: a header with an expand control, then
 * two cards for monthly and yearly shipment figures. LoadDataTemplate assembles the header and
 * wraps the grids from CreateMonthlyContent and CreateYearlyContent in frames from CreateCard,
 * while small static helpers make each caption, bound value, trend label and arrow image. Every
 * figure is a binding path resolved against the cell's binding context, so the item must expose
 * IsExpand and the Shipment properties named here. Colours, the converter and the images are read
 * from application resources while the tree is built, so those resources must be present before
 * the first cell is made.
 */
using System;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.ViewModels.KeyAccount;
using LanvoBex.Mobile.Core.Views.Base;

namespace LanvoBex.Mobile.Core.Views.KeyAccount
{
    public partial class SaleStatisticsDetailPage : BasePage
    {
        private sealed class StatisticsItemTemplate
        {
            /// <summary>
            /// Shows at most one decimal place and drops a trailing zero: 12.34 becomes "12.3",
            /// 12.0 becomes "12", and 0.06 becomes "0.1".
            /// </summary>
            private const string NumberFormat = "{0:0.#}";

            /// <summary>
            /// Each call builds a new view tree, so no two cells share controls. The header grid
            /// has a star column for the labels and an auto column for the expand control, with two
            /// auto rows.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var headerGrid = new Grid
                {
                    RowSpacing = 4,
                    Padding = new Thickness(12, 16, 12, 0)
                };
                headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                // Added with no position, so the grid places it in column 0, row 0.
                headerGrid.Children.Add(new Label
                {
                    FontSize = 12,
                    TextColor = ResourceColor("TextColor666Gray"),
                    Text = ""
                });
                headerGrid.Children.Add(new Label
                {
                    FontSize = 16,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Black
                }, 0, 1);

                var expandControl = new ExpandControl();
                // IsExpand also drives the visibility of both cards through CreateCard, so this
                // one flag decides whether the item shows only its header or the header with its
                // cards.
                expandControl.SetBinding(ExpandControl.IsExpandProperty, "IsExpand");
                // The arguments are left, right, top and bottom, so the control takes column 1
                // only and spans rows 0 and 1, beside both header labels.
                headerGrid.Children.Add(expandControl, 1, 2, 0, 2);

                var root = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                root.Children.Add(headerGrid);
                // The stack is vertical, so the order of these calls is the order on screen:
                // header, then the monthly card, then the yearly card.
                root.Children.Add(CreateCard(CreateMonthlyContent()));
                root.Children.Add(CreateCard(CreateYearlyContent()));

                return new ViewCell { View = root };
            }

            /// <summary>
            /// The headline spans both columns of row 0, and row 1 holds two detail grids, each
            /// filled with a caption, a bound value and a trend label with its arrow.
            /// </summary>
            private static Grid CreateMonthlyContent()
            {
                var cardGrid = CreateCardGrid();

                var headline = CreateHeadline("月度累计出货量", "ShipmentMonthly");
                Grid.SetColumnSpan(headline, 2);
                cardGrid.Children.Add(headline);

                var lastMonthGrid = CreateDetailGrid();
                Grid.SetColumn(lastMonthGrid, 0);
                Grid.SetRow(lastMonthGrid, 1);
                Grid.SetColumnSpan(lastMonthGrid, 2);

                var lastMonthCaption = CreateCaption("上月累计出货量");
                Grid.SetColumnSpan(lastMonthCaption, 2);
                lastMonthGrid.Children.Add(lastMonthCaption);

                var lastMonthValue = CreateValue("ShipmentLastMonth");
                Grid.SetColumnSpan(lastMonthValue, 2);
                Grid.SetRow(lastMonthValue, 1);
                lastMonthGrid.Children.Add(lastMonthValue);

                // CreateTrendLabel places the label in row 2, column 0, and the image also goes to
                // row 2, in column 1, so the percentage and its arrow share the detail grid's
                // third row.
                lastMonthGrid.Children.Add(CreateTrendLabel("当月环比 ", "ShipmentMonthOnMonth"));
                lastMonthGrid.Children.Add(CreateTrendImage(2, "ShipmentMonthOnMonth"));
                cardGrid.Children.Add(lastMonthGrid);

                var lastYearGrid = CreateDetailGrid();
                Grid.SetColumn(lastYearGrid, 1);
                Grid.SetRow(lastYearGrid, 1);

                var lastYearCaption = CreateCaption("去年同期月累计出货量");
                Grid.SetColumnSpan(lastYearCaption, 2);
                lastYearGrid.Children.Add(lastYearCaption);

                var lastYearValue = CreateValue("ShipmentMonthlyRatioLastYear");
                Grid.SetColumnSpan(lastYearValue, 2);
                Grid.SetRow(lastYearValue, 1);
                lastYearGrid.Children.Add(lastYearValue);

                // The label colour and the arrow both bind to ShipmentMonthYearOnYear through the
                // same converter, so the text colour and the icon show the same direction.
                lastYearGrid.Children.Add(CreateTrendLabel("当月同比 ", "ShipmentMonthYearOnYear"));
                lastYearGrid.Children.Add(CreateTrendImage(2, "ShipmentMonthYearOnYear"));
                cardGrid.Children.Add(lastYearGrid);

                return cardGrid;
            }

            /// <summary>
            /// Unlike the monthly card, the last-year figure sits in a plain stack, and the
            /// year-on-year ratio has its own small grid with the caption in row 0 and the coloured
            /// figure and its arrow in row 1.
            /// </summary>
            private static Grid CreateYearlyContent()
            {
                var cardGrid = CreateCardGrid();

                var headline = CreateHeadline("年度累计出货量", "ShipmentYear");
                Grid.SetColumnSpan(headline, 2);
                cardGrid.Children.Add(headline);

                var lastYearStack = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Spacing = 6
                };
                Grid.SetColumn(lastYearStack, 0);
                Grid.SetRow(lastYearStack, 1);
                lastYearStack.Children.Add(CreateCaption("去年同期年累计出货量"));
                lastYearStack.Children.Add(CreateValue("ShipmentRatioLastYear"));
                cardGrid.Children.Add(lastYearStack);

                var ratioGrid = new Grid();
                ratioGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                ratioGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                ratioGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                ratioGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                ratioGrid.Children.Add(CreateCaption("年度同比"));

                var ratioLabel = new Label
                {
                    FontSize = 12,
                    TextColor = ResourceColor("TextColorIncreaseUp")
                };
                Grid.SetColumn(ratioLabel, 0);
                Grid.SetRow(ratioLabel, 1);
                // This text has no "%" span, unlike the trend labels, so it shows only the
                // formatted number.
                ratioLabel.SetBinding(Label.TextProperty, new Binding("ShipmentYearOnYear", stringFormat: NumberFormat));
                // The label's default colour above is TextColorIncreaseUp, which this trigger
                // replaces when the figure is not above 0.
                ratioLabel.Triggers.Add(CreateDecreaseColorTrigger("ShipmentYearOnYear"));
                ratioGrid.Children.Add(ratioLabel);

                ratioGrid.Children.Add(CreateTrendImage(1, "ShipmentYearOnYear"));
                cardGrid.Children.Add(ratioGrid);

                return cardGrid;
            }

            /// <summary>
            /// Wraps the card content in a transparent, shadowless frame with rounded corners. The
            /// top margin of 10 separates it from the element above, and the IsExpand binding hides
            /// it when the item is collapsed.
            /// </summary>
            private static Frame CreateCard(View content)
            {
                var frame = new Frame
                {
                    IsClippedToBounds = true,
                    HasShadow = false,
                    CornerRadius = 4,
                    BackgroundColor = Color.Transparent,
                    Padding = new Thickness(12, 16),
                    Margin = new Thickness(0, 10, 0, 0),
                    Content = content
                };
                frame.SetBinding(VisualElement.IsVisibleProperty, "IsExpand");
                return frame;
            }

            /// <summary>
            /// The two star columns split the card width evenly. The background image is added
            /// first, so every later child draws on top of it, and its spans make it cover the
            /// whole card.
            /// </summary>
            private static Grid CreateCardGrid()
            {
                var grid = new Grid { RowSpacing = 20 };
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var background = new Image
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Source = ImageSource.FromFile("ICON_CARD_BG")
                };
                Grid.SetColumnSpan(background, 2);
                Grid.SetRowSpan(background, 3);
                grid.Children.Add(background);

                return grid;
            }

            /// <summary>
            /// The auto columns size to their content. Row 0 holds the caption, row 1 the value,
            /// and row 2 the trend label with its arrow.
            /// </summary>
            private static Grid CreateDetailGrid()
            {
                var grid = new Grid
                {
                    RowSpacing = 6,
                    ColumnSpacing = 4
                };
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                return grid;
            }

            /// <summary>
            /// Stacks a bold title over a large bound figure. Both callers span the result across
            /// the two card columns.
            /// </summary>
            private static StackLayout CreateHeadline(string title, string valuePath)
            {
                var stack = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Spacing = 8
                };

                stack.Children.Add(new Label
                {
                    FontSize = 14,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = ResourceColor("TextColorDrak"),
                    Text = title
                });

                var value = new Label
                {
                    FontSize = 22,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = ResourceColor("PrimaryColor")
                };
                // The figure uses the same one-decimal format as every other value in the cell.
                value.SetBinding(Label.TextProperty, new Binding(valuePath, stringFormat: NumberFormat));
                stack.Children.Add(value);

                return stack;
            }

            private static Label CreateCaption(string text)
            {
                return new Label
                {
                    TextColor = ResourceColor("TextColor666Gray"),
                    FontSize = 12,
                    Text = text
                };
            }

            private static Label CreateValue(string valuePath)
            {
                var label = new Label
                {
                    TextColor = Color.Black,
                    FontSize = 14,
                    FontAttributes = FontAttributes.Bold
                };
                label.SetBinding(Label.TextProperty, new Binding(valuePath, stringFormat: NumberFormat));
                return label;
            }

            private static Label CreateTrendLabel(string caption, string valuePath)
            {
                // Builds "caption, figure, %" in one label; for a figure of 4.56 the middle span
                // reads "4.6". The second and third spans set no colour of their own, so they
                // follow the label's TextColor and its trigger, while the caption stays grey.
                var formatted = new FormattedString();
                formatted.Spans.Add(new Span
                {
                    Text = caption,
                    TextColor = ResourceColor("TextColor666Gray")
                });

                var valueSpan = new Span();
                valueSpan.SetBinding(Span.TextProperty, new Binding(valuePath, stringFormat: NumberFormat));
                formatted.Spans.Add(valueSpan);
                formatted.Spans.Add(new Span { Text = "%" });

                var label = new Label
                {
                    FontSize = 12,
                    TextColor = ResourceColor("TextColorIncreaseUp"),
                    FormattedText = formatted
                };
                // Only the row is set, so the label stays in column 0 and leaves column 1 for the
                // arrow from CreateTrendImage.
                Grid.SetRow(label, 2);
                label.Triggers.Add(CreateDecreaseColorTrigger(valuePath));
                return label;
            }

            private static DataTrigger CreateDecreaseColorTrigger(string valuePath)
            {
                // The label starts in the increase colour, and this trigger swaps in the decrease
                // colour when its figure is not above 0 ("False"). Every label that gets this
                // trigger must set TextColorIncreaseUp as its default, or the two states stop matching.
                var trigger = new DataTrigger(typeof(Label)) { Binding = IncreaseBinding(valuePath), Value = "False" };
                trigger.Setters.Add(new Setter
                {
                    Property = Label.TextColorProperty,
                    Value = Resource("TextColorIncreaseDown")
                });
                return trigger;
            }

            /// <summary>
            /// The row comes from the caller, and the column is always 1, next to the trend label
            /// in column 0. The image starts with no source, so if neither trigger matches, it
            /// stays blank.
            /// </summary>
            private static Image CreateTrendImage(int row, string valuePath)
            {
                var image = new Image
                {
                    WidthRequest = 10,
                    HeightRequest = 10,
                    VerticalOptions = LayoutOptions.Center
                };
                Grid.SetRow(image, row);
                Grid.SetColumn(image, 1);

                // Two triggers pick the arrow from the figure at valuePath. Above 0 ("True") shows the
                // up icon, else ("False") the down icon.
                var upTrigger = new DataTrigger(typeof(Image)) { Binding = IncreaseBinding(valuePath), Value = "True" };
                upTrigger.Setters.Add(new Setter
                {
                    Property = Image.SourceProperty,
                    Value = ImageSource.FromFile("ICON_INCREASE_UP")
                });
                image.Triggers.Add(upTrigger);

                var downTrigger = new DataTrigger(typeof(Image)) { Binding = IncreaseBinding(valuePath), Value = "False" };
                downTrigger.Setters.Add(new Setter
                {
                    Property = Image.SourceProperty,
                    Value = ImageSource.FromFile("ICON_INCREASE_DOWN")
                });
                image.Triggers.Add(downTrigger);

                return image;
            }

            /// <summary>
            /// Each trigger gets its own new Binding from this helper. The value passes through the
            /// NumberGreaterThanConverter resource with "0" as its parameter, and the result is
            /// what the triggers compare against "True" and "False".
            /// </summary>
            private static Binding IncreaseBinding(string valuePath)
            {
                return new Binding(valuePath, converter: (IValueConverter)Resource("NumberGreaterThanConverter"), converterParameter: "0");
            }

            private static object Resource(string key)
            {
                // Reads from the current application's dictionary each time it is called, so
                // Application.Current must already be set, and a missing key makes the indexer
                // throw.
                return Application.Current.Resources[key];
            }

            private static Color ResourceColor(string key)
            {
                // Unboxes the resource as a Color, so a resource of any other type throws
                // InvalidCastException.
                return (Color)Resource(key);
            }
        }
    }
}
