/*
 * Builds the button shown for each filter option entirely in code, with no XAML. The button takes
 * its text and command from the item bound to it (Text, SelectedCommand), and two data triggers on
 * that item's IsSelected switch its background and text colors between the normal and selected
 * looks. Every color and size comes from FindStaticResource, which looks in this view's own
 * resources before the application-wide ones.
 */
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Inventory
{
    public partial class StockTransferListFilter : ContentView
    {
        object LoadDataTemplate ()
        {
            var button = new Button ();
            // These starting colors are the same ones the unselected trigger applies, so the
            // button already looks unselected before IsSelected produces a value.
            button.BackgroundColor = (Color)FindStaticResource ("NormalBgColor");
            button.FontSize = (double)FindStaticResource ("TextSizeNormal");
            button.TextColor = (Color)FindStaticResource ("TextColor666Gray");
            button.SetBinding (Button.CommandProperty, "SelectedCommand");
            button.CornerRadius = 4;
            button.HeightRequest = 32;
            button.Padding = new Thickness (0, 0);
            button.SetBinding (Button.TextProperty, "Text");

            var unselectedTrigger = new DataTrigger (typeof (Button)) {
                Binding = new Binding ("IsSelected"),
                Value = "False",
            };
            unselectedTrigger.Setters.Add (new Setter {
                Property = VisualElement.BackgroundColorProperty,
                Value = FindStaticResource ("NormalBgColor"),
            });
            unselectedTrigger.Setters.Add (new Setter {
                Property = Button.TextColorProperty,
                Value = FindStaticResource ("TextColor666Gray"),
            });
            button.Triggers.Add (unselectedTrigger);

            // The selected trigger mirrors the unselected one and overrides the same two
            // properties, so the two looks swap back and forth as IsSelected changes.
            var selectedTrigger = new DataTrigger (typeof (Button)) {
                Binding = new Binding ("IsSelected"),
                Value = "True",
            };
            selectedTrigger.Setters.Add (new Setter {
                Property = VisualElement.BackgroundColorProperty,
                Value = FindStaticResource ("ButtonSelectBgColor"),
            });
            selectedTrigger.Setters.Add (new Setter {
                Property = Button.TextColorProperty,
                Value = FindStaticResource ("PrimaryColor"),
            });
            button.Triggers.Add (selectedTrigger);
            return button;
        }

        object FindStaticResource (string key)
        {
            // A key defined locally on this view shadows the application resource of the same
            // name.
            if (Resources.TryGetValue (key, out var value))
                return value;
            // If neither dictionary has the key, the indexer throws, so each key used above must
            // exist at one of the two levels.
            return Application.Current.Resources[key];
        }
    }
}
