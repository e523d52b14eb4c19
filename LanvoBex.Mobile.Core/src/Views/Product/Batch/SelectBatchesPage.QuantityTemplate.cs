/*
 * Builds in code the quantity row used by the batch selection popup: a rounded frame holding a
 * minus button, a numeric entry and a plus button, with a bold unit label beside it. Every control
 * takes its value or command from the binding paths MinusCommand, QtyText, PlusCommand and
 * UnitName, resolved against the row's BindingContext. CreateSpecialItem builds one such row by
 * running the template factory once.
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
        /// One special-price quantity of a batch row (see CreateQuantityTemplate).
        /// </summary>
        private object CreateSpecialItem() => CreateQuantityTemplate().CreateContent();

        /// <summary>
        /// InitializeComponent loads the XAML half of this partial class and must run before
        /// anything declared there is used.
        /// </summary>
        public SelectBatchesPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A fresh DataTemplate is returned on each call, and its factory builds a new control tree
        /// every time CreateContent runs, so rows never share controls.
        /// </summary>
        private static DataTemplate CreateQuantityTemplate()
        {
            return new DataTemplate(() =>
            {
                var minusButton = new ImageButton
                {
                    WidthRequest = 32,
                    HeightRequest = 32,
                    BackgroundColor = Color.Transparent,
                    Padding = new Thickness(2),
                    Aspect = Aspect.AspectFill,
                    Source = "ICON_MINUS_GRAY"
                };
                // Only a command is bound, with no Clicked handler, so decrementing happens
                // entirely in the bound MinusCommand; with no column set, the button sits in
                // column 0.
                minusButton.SetBinding(ImageButton.CommandProperty, "MinusCommand");

                var qtyEntry = new BorderlessEntry
                {
                    FontSize = 14,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Keyboard = Keyboard.Numeric
                };
                // Entry.Text binds TwoWay by default, so typed text flows back to QtyText; the
                // numeric keyboard is only an input hint, and the value is still a string.
                qtyEntry.SetBinding(Entry.TextProperty, "QtyText");
                // A dynamic resource is looked up at runtime, and the colour follows later changes
                // to the TextColorDrak key.
                qtyEntry.SetDynamicResource(Entry.TextColorProperty, "TextColorDrak");
                Grid.SetColumn(qtyEntry, 1);

                var plusButton = new ImageButton
                {
                    WidthRequest = 32,
                    HeightRequest = 32,
                    VerticalOptions = LayoutOptions.Center,
                    Padding = new Thickness(8),
                    Aspect = Aspect.AspectFill,
                    Source = "ICON_ADD"
                };
                plusButton.SetBinding(ImageButton.CommandProperty, "PlusCommand");
                Grid.SetColumn(plusButton, 2);

                // With Auto, Star, Auto columns, both 32-wide buttons keep their size and the
                // entry takes all the remaining width.
                var quantityGrid = new Grid
                {
                    ColumnDefinitions = new ColumnDefinitionCollection
                    {
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto }
                    }
                };
                quantityGrid.Children.Add(minusButton);
                quantityGrid.Children.Add(qtyEntry);
                quantityGrid.Children.Add(plusButton);

                // CornerRadius 20 is half of HeightRequest 40, which rounds both ends into a pill
                // shape.
                var quantityFrame = new Frame
                {
                    HeightRequest = 40,
                    CornerRadius = 20,
                    HasShadow = false,
                    BackgroundColor = Color.FromRgb(246, 246, 248),
                    Padding = new Thickness(2, 0),
                    Content = quantityGrid
                };

                var unitLabel = new Label
                {
                    FontSize = 14,
                    FontAttributes = FontAttributes.Bold,
                    VerticalOptions = LayoutOptions.Center
                };
                unitLabel.SetDynamicResource(Label.TextColorProperty, "TextColorDrak");
                unitLabel.SetBinding(Label.TextProperty, "UnitName");
                Grid.SetColumn(unitLabel, 1);

                // The Star column gives the frame all the width the Auto unit label does not need,
                // minus the 6 of spacing; the frame stays in the default column 0.
                var rowGrid = new Grid
                {
                    ColumnSpacing = 6,
                    ColumnDefinitions = new ColumnDefinitionCollection
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto }
                    }
                };
                rowGrid.Children.Add(quantityFrame);
                rowGrid.Children.Add(unitLabel);

                return rowGrid;
            });
        }
    }
}
