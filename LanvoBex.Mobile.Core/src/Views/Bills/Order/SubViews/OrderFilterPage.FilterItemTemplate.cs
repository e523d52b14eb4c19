/*
 * Builds the filter page and a data template that renders each filter item as a rounded button
 * placed in a grid cell by its Row and Column, running its ClickCommand and showing its Text. Two
 * data triggers on IsSelect switch the button between normal and selected colors, with colors and
 * font size looked up through a helper that checks page resources before application resources.
 */
using LanvoBex.Mobile.Core.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.Order.SubViews
{
    public partial class OrderFilterPage : LayoutPopupPage
    {
        public OrderFilterPage()
        {
            InitializeComponent();
        }

        private DataTemplate CreateFilterItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var button = new Button
                {
                    Padding = new Thickness(0d, 0d),
                    CornerRadius = 4,
                    HeightRequest = 32d
                };
                button.SetBinding(Grid.RowProperty, "Row");
                button.SetBinding(Grid.ColumnProperty, "Column");
                // Each resource key must resolve, since a null lookup result cannot be cast to
                // Color or double.
                button.BackgroundColor = (Color)FindResource("NormalBgColor");
                button.SetBinding(Button.CommandProperty, "ClickCommand");
                button.FontSize = (double)FindResource("TextSizeNormal");
                button.SetBinding(Button.TextProperty, "Text");
                // These base colors match the normal trigger's setters, so an item looks
                // unselected when no trigger applies.
                button.TextColor = (Color)FindResource("TextColor666Gray");

                var normalTrigger = new DataTrigger(typeof(Button))
                {
                    Binding = new Binding("IsSelect"),
                    Value = "False"
                };
                normalTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindResource("NormalBgColor") });
                normalTrigger.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = FindResource("TextColor666Gray") });
                button.Triggers.Add(normalTrigger);

                // Selected items get their own background and primary text color, replacing the
                // normal colors while IsSelect matches.
                var selectedTrigger = new DataTrigger(typeof(Button))
                {
                    Binding = new Binding("IsSelect"),
                    Value = "True"
                };
                selectedTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindResource("ButtonSelectBgColor") });
                selectedTrigger.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = FindResource("PrimaryColor") });
                button.Triggers.Add(selectedTrigger);

                return button;
            });
        }

        /// <summary>
        /// Searches the page's resources first, then the application's, returning null when neither
        /// holds the key or no application exists.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
