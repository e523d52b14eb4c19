/*
 * Builds the template for the page's filter buttons. Each generated button takes its Grid cell,
 * text and command from its binding context's Row, Column, Text and ClickCommand. Two data
 * triggers on IsSelect switch the button between a normal look and a selected look. Colours and
 * font size come from FindResource, which checks the page's resources before the application's.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.Order.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class OrderFilterPage : LanvoBex.Mobile.Core.Controls.LayoutPopupPage

    {
        private DataTemplate CreateFilterButtonTemplate()
        {
            return new DataTemplate(() =>
            {
                var button = new Button
                {
                    Padding = new Thickness(0),
                    BackgroundColor = (Color)FindResource("NormalBgColor"),
                    CornerRadius = 4,
                    FontSize = (double)FindResource("TextSizeNormal"),
                    HeightRequest = 32,
                    TextColor = (Color)FindResource("TextColor666Gray")
                };
                button.SetBinding(Grid.RowProperty, "Row");
                button.SetBinding(Grid.ColumnProperty, "Column");
                // The span is set once rather than bound, so every button fills exactly one
                // column.
                button.SetValue(Grid.ColumnSpanProperty, 1);
                button.SetBinding(Button.CommandProperty, "ClickCommand");
                button.SetBinding(Button.TextProperty, "Text");

                // This trigger repeats the initial colours, so a button returns to the unselected
                // look when IsSelect changes back from True.
                var notSelectedTrigger = new DataTrigger(typeof(Button))
                {
                    Binding = new Binding("IsSelect"),
                    Value = "False"
                };
                notSelectedTrigger.Setters.Add(new Setter
                {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = FindResource("NormalBgColor")
                });
                notSelectedTrigger.Setters.Add(new Setter
                {
                    Property = Button.TextColorProperty,
                    Value = FindResource("TextColor666Gray")
                });
                button.Triggers.Add(notSelectedTrigger);

                // When IsSelect matches True, the button switches to the selected background and
                // the primary text colour.
                var selectedTrigger = new DataTrigger(typeof(Button))
                {
                    Binding = new Binding("IsSelect"),
                    Value = "True"
                };
                selectedTrigger.Setters.Add(new Setter
                {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = FindResource("ButtonSelectBgColor")
                });
                selectedTrigger.Setters.Add(new Setter
                {
                    Property = Button.TextColorProperty,
                    Value = FindResource("PrimaryColor")
                });
                button.Triggers.Add(selectedTrigger);

                return button;
            });
        }

        /// <summary>
        /// Page-level entries take precedence over app-wide ones with the same key.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
