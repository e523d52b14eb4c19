/*
 * Builds one filter button whose look and behaviour come entirely from its binding context.
 * Colours and font size are read from application resources. Four data triggers on `IsSelect`
 * switch the background and text colour between the normal and selected styles. Bindings supply
 * the button's grid cell, text and command.
 */
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Bills.Sedo.SubViews {
    public partial class SedoFilterLayout : ContentView {

        private sealed class FilterButtonTemplate {
            /// <summary>
            /// Creates a new button on each call. Every resource key must exist and hold the type
            /// it is cast to (`Color` or `double`), otherwise building the button fails.
            /// </summary>
            internal object LoadDataTemplate() {
                var button = new Button {
                    Padding = new Thickness(0,0),
                    BackgroundColor = (Color)Application.Current.Resources["NormalBgColor"],
                    CornerRadius = 4,
                    FontSize = (double)Application.Current.Resources["TextSizeNormal"],
                    HeightRequest = 32,
                    TextColor = (Color)Application.Current.Resources["TextColor666Gray"],
                    Triggers = {
                        new DataTrigger(typeof(Button)) {

                            // The triggers come in False/True pairs: the first pair sets the
                            // background and the second sets the text colour. The initial property
                            // values match the False state, so the button looks unselected until
                            // `IsSelect` becomes True.
                            Binding = new Binding("IsSelect"),
                            Value = "False",
                            Setters = {
                                new Setter { Property = Button.BackgroundColorProperty, Value = (Color)Application.Current.Resources["NormalBgColor"]},
                            }
                        },
                        new DataTrigger(typeof(Button)) {

                            Binding = new Binding("IsSelect"),
                            Value = "True",
                            Setters = {
                                new Setter { Property = Button.BackgroundColorProperty, Value = (Color)Application.Current.Resources["ButtonSelectBgColor"]},
                            }
                        },
                        new DataTrigger(typeof(Button)) {

                            Binding = new Binding("IsSelect"),
                            Value = "False",
                            Setters = {
                                new Setter { Property = Button.TextColorProperty, Value = (Color)Application.Current.Resources["TextColor666Gray"]},
                            }
                        },
                        new DataTrigger(typeof(Button)) {

                            Binding = new Binding("IsSelect"),
                            Value = "True",
                            Setters = {
                                new Setter { Property = Button.TextColorProperty, Value = (Color)Application.Current.Resources["PrimaryColor"]},
                            }
                        }
                    },
                };
                // Row and column are read from the bound item. They only position the button when
                // its parent is a `Grid`.
                button.SetBinding(Grid.RowProperty, new Binding("Row"));
                button.SetBinding(Grid.ColumnProperty, new Binding("Column"));
                // Tapping the button runs the item's `ClickCommand`. No command parameter is
                // bound.
                button.SetBinding(Button.CommandProperty, new Binding("ClickCommand"));
                button.SetBinding(Button.TextProperty, new Binding("Text"));
                return button;
            }
        }
    }
}
