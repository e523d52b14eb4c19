/*
 * Builds the button shown for each filter item in the popup. The button's grid cell, text and
 * selected look come from the item's Row, Column, Text and IsSelect values, and a tap goes to a
 * command on the element named viewModel. Style values are looked up in the page's resources
 * first, then in the application's.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{ 
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerKvFilterPage : Controls.LayoutPopupPage
    {
        public CustomerKvFilterPage()
        {
            InitializeComponent(); 
        }

        private object LoadFilterButtonTemplate()
        {
            var button = new Button();
            button.SetBinding(Grid.RowProperty, "Row");
            button.SetBinding(Grid.ColumnProperty, "Column");
            Grid.SetColumnSpan(button, 1);
            button.BackgroundColor = (Color)FindResource("NormalBgColor");
            button.FontSize = (double)FindResource("TextSizeNormal");
            button.TextColor = (Color)FindResource("TextColor666Gray");
            // The command comes from the element named viewModel, not from the item. The "."
            // parameter binding passes the item itself, so one command serves every button.
            button.SetBinding(Button.CommandProperty, new Binding("FilterButtonClickCommand", source: FindByName("viewModel")));
            button.SetBinding(Button.CommandParameterProperty, ".");
            button.CornerRadius = 4;
            button.HeightRequest = 32d;
            button.Padding = new Thickness(0d, 0d);
            button.SetBinding(Button.TextProperty, "Text");

            // Each property gets one trigger per IsSelect value, so a selected button shows
            // ButtonSelectBgColor and PrimaryColor.
            button.Triggers.Add(CreateSelectTrigger("False", VisualElement.BackgroundColorProperty, "NormalBgColor"));
            button.Triggers.Add(CreateSelectTrigger("True", VisualElement.BackgroundColorProperty, "ButtonSelectBgColor"));
            button.Triggers.Add(CreateSelectTrigger("False", Button.TextColorProperty, "TextColor666Gray"));
            button.Triggers.Add(CreateSelectTrigger("True", Button.TextColorProperty, "PrimaryColor"));

            return button;
        }

        private DataTrigger CreateSelectTrigger(string value, BindableProperty property, string resourceKey)
        {
            var trigger = new DataTrigger(typeof(Button))
            {
                Binding = new Binding("IsSelect"),
                Value = value
            };
            trigger.Setters.Add(new Setter
            {
                Property = property,
                Value = FindResource(resourceKey)
            });
            return trigger;
        }

        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            // This is reached when the page has no resources or lacks the key.
            return Application.Current.Resources[key];
        }
    }
}
