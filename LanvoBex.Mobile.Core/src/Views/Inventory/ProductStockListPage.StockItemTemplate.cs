/*
 * Builds, in code rather than markup, the view for one row of the product stock list.
 * LoadDataTemplate returns a ViewCell holding a white frame that stacks the item code, the bold
 * item name and two two-column grids, one for actual stock and one for available stock. Each grid
 * cell comes from CreateSummaryLabel, which pairs a fixed caption with a value bound to the row.
 * All bindings are path strings resolved against each row's data, and only the two colors are
 * shared between calls.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.ViewModels.Inventory;
using LanvoBex.Mobile.Core.ViewModels.Common;

namespace LanvoBex.Mobile.Core.Views.Inventory
{
    /// <summary>
    /// 库存列表页面
    /// </summary>
    [XamlFilePath("Views/Inventory/ProductStockListPage.xaml")]
    public partial class ProductStockListPage : BasePage
    {
        /// <summary>
        /// One row of the stock list.
        /// </summary>
        private object LoadItemTemplate() => new StockItemTemplate().LoadDataTemplate();

        /// <summary>
        /// 库存列表项模板
        /// </summary>
        private sealed class StockItemTemplate
        {
            /// <summary>
            /// Caption gray, used by the code label and by the caption span of every summary label.
            /// </summary>
            private static readonly Color CaptionColor = Color.FromHex("#999999");
            private static readonly Color NameColor = Color.FromHex("#333333");

            /// <summary>
            /// Each call builds a new tree of views, so repeated calls never share controls between
            /// rows.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var codeLabel = new Label
                {
                    FontSize = 12,
                    TextColor = CaptionColor
                };
                codeLabel.SetBinding(Label.TextProperty, "Code");

                var nameLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 14,
                    TextColor = NameColor
                };
                nameLabel.SetBinding(Label.TextProperty, "Name");

                // 实际库存
                var actualGrid = CreateTwoColumnGrid();
                // Quantity goes in column 0 and weight in column 1, in the same order as the
                // available-stock grid, so matching values line up vertically.
                actualGrid.Children.Add(CreateSummaryLabel(0, "实际库存数量（外包装）", "TotalQuantity"));
                actualGrid.Children.Add(CreateSummaryLabel(1, "实际库存重量（吨）", "TotalWeight"));

                // 可用库存
                var availableGrid = CreateTwoColumnGrid();
                availableGrid.Children.Add(CreateSummaryLabel(0, "可用库存数量（外包装）", "AvailableQuantity"));
                availableGrid.Children.Add(CreateSummaryLabel(1, "可用库存重量（吨）", "AvailableWeight"));

                // The order in which children are added is the top-to-bottom order of the row:
                // code, name, actual stock, available stock.
                var content = new StackLayout
                {
                    Margin = new Thickness(12)
                };
                content.Children.Add(codeLabel);
                content.Children.Add(nameLabel);
                content.Children.Add(actualGrid);
                content.Children.Add(availableGrid);

                // The padding is zero because the inner stack supplies a 12-unit margin. The
                // frame's 8-unit horizontal and 4-unit vertical margins separate adjacent rows.
                var frame = new Frame
                {
                    Margin = new Thickness(8, 4),
                    Padding = new Thickness(0),
                    BackgroundColor = Color.White,
                    CornerRadius = 4,
                    HasShadow = false,
                    Content = content
                };

                return new ViewCell { View = frame };
            }

            /// <summary>
            /// Two star columns split the row width in half.
            /// </summary>
            private static Grid CreateTwoColumnGrid()
            {
                return new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Star }
                    }
                };
            }

            /// <summary>
            /// The column should be 0 or 1 so the label lands in one of the two columns from
            /// CreateTwoColumnGrid.
            /// </summary>
            private static Label CreateSummaryLabel(int column, string caption, string valuePath)
            {
                var valueSpan = new Span
                {
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Black
                };
                valueSpan.SetBinding(Span.TextProperty, valuePath);

                var formatted = new FormattedString();
                formatted.Spans.Add(new Span { Text = caption, TextColor = CaptionColor });
                // The newline span puts the caption on the first line and the bound value on the
                // second.
                formatted.Spans.Add(new Span { Text = "\n" });
                formatted.Spans.Add(valueSpan);

                var label = new Label
                {
                    FontSize = 12,
                    FormattedText = formatted
                };
                // The column is set as an attached property that the grid reads when the label is
                // added as a child.
                Grid.SetColumn(label, column);
                return label;
            }
        }
    }
}
