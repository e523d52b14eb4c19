/*
 * Builds the button shown for each reply-type option in the filter popup, and finds the styles and
 * view model it needs. LoadDataTemplate creates a button bound to the item's Text and takes its
 * colors and font size from FindResource. It wires the button's command to the object that
 * FindReference finds by name, and passes the item itself as the parameter. A data trigger on
 * IsSelected switches the button to the primary color with white text. Both lookups walk
 * parentValues in order, so the first entry that holds the key or name wins.
 */
namespace LanvoBex.Mobile.Core.Views.VisitActive {
    using global::LanvoBex.Mobile.Core.Controls;
    using global::System.Threading.Tasks;
    using global::Xamarin.Forms;
    using global::Xamarin.Forms.Xaml;


    public partial class VisitActiveListFilterPage : global::LanvoBex.Mobile.Core.Controls.LayoutPopupPage {
        private sealed partial class ReplyTypeButtonTemplate {
            internal global::System.Object LoadDataTemplate() {
                var button = new Button
                {
                    HeightRequest = 32d,
                    Padding = new Thickness(0d),
                };
                button.SetBinding(Button.TextProperty, "Text");
                button.BackgroundColor = (Color)FindResource("BackgroundF7");
                button.TextColor = (Color)FindResource("TextColorDrak");
                button.FontSize = (double)FindResource("TextSizeNormal");
                // The command comes from the object named viewModel, not from the item, so every
                // option button shares that one command.
                button.SetBinding(Button.CommandProperty, new Binding("ReplyTypeSelectCommand", source: FindReference("viewModel")));
                // "." binds the whole item, so the command receives the option that was tapped.
                button.SetBinding(Button.CommandParameterProperty, ".");

                // These setters override the background and text color only while IsSelected
                // matches; when it stops matching, the resource colors set above apply again.
                var selectedTrigger = new DataTrigger(typeof(Button))
                {
                    Binding = new Binding("IsSelected"),
                    Value = "True",
                };
                selectedTrigger.Setters.Add(new Setter
                {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = FindResource("PrimaryColor"),
                });
                selectedTrigger.Setters.Add(new Setter
                {
                    Property = Button.TextColorProperty,
                    Value = Color.White,
                });
                button.Triggers.Add(selectedTrigger);
                return button;
            }

            /// <summary>
            /// For each parent, its own Resources are checked before the parent is treated as a
            /// dictionary, and application resources are tried last. A key found nowhere throws
            /// KeyNotFoundException, so loading the template fails.
            /// </summary>
            private object FindResource(string key) {
                foreach (var parent in parentValues) {
                    if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var elementValue))
                        return elementValue;
                    if (parent is ResourceDictionary dictionary && dictionary.TryGetValue(key, out var dictionaryValue))
                        return dictionaryValue;
                }
                if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                    return appValue;
                throw new global::System.Collections.Generic.KeyNotFoundException(key);
            }

            /// <summary>
            /// Returns the first non-null object with that name from any Element in parentValues,
            /// or null when no Element has it.
            /// </summary>
            private object FindReference(string name) {
                foreach (var parent in parentValues) {
                    if (parent is Element element) {
                        var found = element.FindByName<object>(name);
                        if (found != null)
                            return found;
                    }
                }
                return null;
            }
        }
    }
}
