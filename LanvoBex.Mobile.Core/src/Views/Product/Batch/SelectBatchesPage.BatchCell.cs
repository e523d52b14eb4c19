/*
 * Builds each row of the page's batch list in code rather than XAML. BatchCellTemplate holds a
 * reference to the page, and its loader calls CreateBatchCell so that every row gets its own
 * freshly built cell. Each cell nests a grid inside a rounded frame and binds its controls to the
 * row's BindingContext: the batch number, stock quantity and unit, a delete command and a special
 * list. Colours and the converter are looked up through FindResource, which checks the page's
 * resources first and then the application's.
 */
using LanvoBex.Mobile.Core.Controls;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Product.Batch
{
    public partial class SelectBatchesPage : PopupPage
    {
        /// <summary>
        /// Loads one row of the batch list: the cell CreateBatchCell builds.
        /// </summary>
        private sealed class BatchCellTemplate
        {
            internal object[] parentValues;

            /// <summary>
            /// Must be set before LoadDataTemplate runs; otherwise the call dereferences null.
            /// </summary>
            internal SelectBatchesPage root;

            internal object LoadDataTemplate() => root.CreateBatchCell();
        }

        private object CreateBatchCell()
        {
            var frame = new Frame
            {
                BackgroundColor = Color.White,
                CornerRadius = 8f,
                HasShadow = false,
                Padding = new Thickness(16, 16),
                Margin = new Thickness(16, 8)
            };

            // Column 0 stretches to hold the text, and the auto-sized column 1 holds the delete
            // button. The three auto rows hold the batch number, the stock line and the special
            // list.
            var grid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                },
                ColumnSpacing = 8
            };

            var batchNoLabel = new Label
            {
                FontSize = 16,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold
            };
            // Binding paths are resolved against each row's BindingContext, not against the page.
            batchNoLabel.SetBinding(Label.TextProperty, "BatchNo");
            grid.Children.Add(batchNoLabel);

            var stockLabel = new Label
            {
                Margin = new Thickness(0, 8, 0, 0),
                FontSize = 12
            };
            Grid.SetRow(stockLabel, 1);
            // The cast throws if the found resource is not a Color.
            stockLabel.TextColor = (Color)FindResource("TextColorGray");

            var stockTitleSpan = new Span { Text = "批次库存 " };
            var stockQtySpan = new Span();
            // The quantity passes through the StockConverter resource before display. The title
            // and unit spans sit on either side of it in one label.
            stockQtySpan.SetBinding(Span.TextProperty, new Binding("Batch.StockQty", converter: (IValueConverter)FindResource("StockConverter")));
            var stockUnitSpan = new Span();
            stockUnitSpan.SetBinding(Span.TextProperty, "Batch.StockUnitName");
            stockLabel.FormattedText = new FormattedString
            {
                Spans = { stockTitleSpan, stockQtySpan, stockUnitSpan }
            };
            grid.Children.Add(stockLabel);

            var deleteButton = new ImageButton
            {
                WidthRequest = 36,
                HeightRequest = 36,
                BackgroundColor = new Color(0.9647058844566345, 0.9647058844566345, 0.9725490212440491, 1),
                CornerRadius = 18,
                Padding = new Thickness(10, 0),
                Aspect = Aspect.AspectFit,
                Source = "ICON_REMOVE_PRIMARY"
            };
            // The command comes from the row item, so each row deletes through its own item's
            // command.
            deleteButton.SetBinding(ImageButton.CommandProperty, "DeleteCommand");
            Grid.SetColumn(deleteButton, 1);
            // Spanning rows 0 and 1 centres the button beside both text lines, leaving row 2 free
            // for the full-width special list.
            Grid.SetRowSpan(deleteButton, 2);
            deleteButton.VerticalOptions = LayoutOptions.Center;
            grid.Children.Add(deleteButton);

            var specialGrid = new AutoFillGrid();
            Grid.SetRow(specialGrid, 2);
            Grid.SetColumnSpan(specialGrid, 2);
            specialGrid.SetValue(Grid.ColumnDefinitionsProperty, new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = GridLength.Star }
            });
            specialGrid.SetBinding(BindableLayout.ItemsSourceProperty, "SpecialList");
            specialGrid.SetValue(Grid.ColumnSpacingProperty, 32d);
            // Each entry of SpecialList is rendered by CreateSpecialItem across the two
            // equal-width star columns.
            BindableLayout.SetItemTemplate(specialGrid, new DataTemplate(CreateSpecialItem));
            grid.Children.Add(specialGrid);

            frame.Content = grid;

            return new ViewCell { View = frame };
        }

        /// <summary>
        /// Page-level resources win when both dictionaries share a key. If neither has the key, the
        /// application indexer throws KeyNotFoundException.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }
    }
}
