/*
 * Builds the item template for the filter options, turning each bound item into a compact rounded
 * Button. The button's background and text colors switch between a normal palette and a selected
 * palette according to the item's IsSelect value. Its grid cell, command and label come from the
 * item's Row, Column, ClickCommand and Text. Colors are read from Application.Current.Resources
 * when each button is created, so those keys must exist by then.
 */
using LanvoBex.Mobile.Core.Localizations;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Bills.Sedo.SubViews
{
    public partial class SedoFilterLayout : ContentView
    {
        /// <summary>
        /// Nothing is built here. Each time a layout asks the template for content, the factory
        /// runs again and produces a new, separate Button with its own triggers.
        /// </summary>
        DataTemplate LoadNormalContent()
        {
            return new DataTemplate(() =>
            {
                var button = new Button
                {
                    Padding = new Thickness(0,0),
                    BackgroundColor = (Color)Application.Current.Resources["NormalBgColor"],
                    CornerRadius = 4,
                    FontSize = (double)Application.Current.Resources["TextSizeNormal"],
                    HeightRequest = 32,
                    TextColor = (Color)Application.Current.Resources["TextColor666Gray"],
                    Triggers =
                    {
                        new DataTrigger(typeof(Button))
                        {
                            // The four triggers form two pairs, one pair for background color and
                            // one for text color, each with a "False" and a "True" case. When
                            // IsSelect matches neither case, the button keeps the base colors set
                            // above, which equal the "False" colors.
                            Binding = new Binding("IsSelect"),
                            Value = "False",
                            Setters =
                            {
                                new Setter
                                {
                                    Property = VisualElement.BackgroundColorProperty,
                                    Value = (Color)Application.Current.Resources["NormalBgColor"]
                                }
                            }
                        },

                        new DataTrigger(typeof(Button))
                        {
                            Binding = new Binding("IsSelect"),
                            Value = "True",
                            Setters =
                            {
                                new Setter
                                {
                                    Property = VisualElement.BackgroundColorProperty,
                                    Value = (Color)Application.Current.Resources["ButtonSelectBgColor"]
                                }
                            }
                        },

                        new DataTrigger(typeof(Button))
                        {
                            Binding = new Binding("IsSelect"),
                            Value = "False",
                            Setters =
                            {
                                new Setter
                                {
                                    Property = Button.TextColorProperty,
                                    Value = (Color)Application.Current.Resources["TextColor666Gray"]
                                }
                            }
                        },

                        new DataTrigger(typeof(Button))
                        {
                            Binding = new Binding("IsSelect"),
                            Value = "True",
                            Setters =
                            {
                                new Setter
                                {
                                    Property = Button.TextColorProperty,
                                    Value = (Color)Application.Current.Resources["PrimaryColor"]
                                }
                            }
                        }
                    }
                };

                // Row and Column only take effect when the button sits inside a Grid. ColumnSpan
                // is fixed at 1, so each option fills exactly one cell.
                button.SetBinding(Grid.RowProperty, new Binding("Row"));
                button.SetBinding(Grid.ColumnProperty, new Binding("Column"));
                button.SetValue(Grid.ColumnSpanProperty, 1);
                // Tapping runs the item's ClickCommand. The template never sets IsSelect itself,
                // so the selected colors appear only once the bound item's IsSelect changes.
                button.SetBinding(Button.CommandProperty, new Binding("ClickCommand"));
                button.SetBinding(Button.TextProperty, new Binding("Text"));

                return button;
            });
        }
    }
}
