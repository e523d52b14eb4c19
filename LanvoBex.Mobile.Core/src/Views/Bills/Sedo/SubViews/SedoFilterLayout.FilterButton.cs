/*
 * Builds a filter button whose grid position, text and command are bound to properties of its
 * binding context. Data triggers on the bound IsSelect value switch its background and text colors
 * between an unselected and a selected resource. Colors and font size are looked up by key in the
 * view's resources first, then in the application's.
 */
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Bills.Sedo.SubViews
{
    public partial class SedoFilterLayout : ContentView
    {
        private object LoadFilterButton()
        {
            var button = new Button();
            button.SetBinding(Grid.RowProperty, "Row");
            button.SetBinding(Grid.ColumnProperty, "Column");
            // The span is fixed, so each button fills exactly one bound cell.
            button.SetValue(Grid.ColumnSpanProperty, 1);
            button.Padding = new Thickness(0d, 0d);
            button.BackgroundColor = (Color)FindStaticResource("NormalBgColor");
            button.SetBinding(Button.CommandProperty, "ClickCommand");
            button.CornerRadius = 4;
            button.FontSize = (double)FindStaticResource("TextSizeNormal");
            button.HeightRequest = 32d;
            button.SetBinding(Button.TextProperty, "Text");
            button.TextColor = (Color)FindStaticResource("TextColor666Gray");

            // Each property gets one "False" and one "True" trigger, and the defaults set above
            // match the "False" colors.
            button.Triggers.Add(CreateSelectTrigger("False", VisualElement.BackgroundColorProperty, "NormalBgColor"));
            button.Triggers.Add(CreateSelectTrigger("True", VisualElement.BackgroundColorProperty, "ButtonSelectBgColor"));
            button.Triggers.Add(CreateSelectTrigger("False", Button.TextColorProperty, "TextColor666Gray"));
            button.Triggers.Add(CreateSelectTrigger("True", Button.TextColorProperty, "PrimaryColor"));

            return button;
        }

        private DataTrigger CreateSelectTrigger(string isSelect, BindableProperty property, string resourceKey)
        {
            var trigger = new DataTrigger(typeof(Button))
            {
                Binding = new Binding("IsSelect"),
                Value = isSelect
            };
            trigger.Setters.Add(new Setter
            {
                Property = property,
                Value = FindStaticResource(resourceKey)
            });
            return trigger;
        }

        private object FindStaticResource(string key)
        {
            // A key in the view's own resources takes precedence over the application-level entry.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
            {
                return appValue;
            }
            return null;
        }
    }
}
