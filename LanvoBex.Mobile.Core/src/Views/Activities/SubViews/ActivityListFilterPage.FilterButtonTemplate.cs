/*
 * Builds, in code, the item template for the filter popup's option buttons. Each generated button
 * takes its grid cell, caption and command from the bound item. Two data triggers on the item's
 * IsSelect value swap between a normal colour pair and a selected one. Colours and font size come
 * from a lookup that prefers the page's own resources and falls back to the application's.
 */
using LanvoBex.Mobile.Core.Controls;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Activities.SubViews
{
    public partial class ActivityListFilterPage : LayoutPopupPage
    {
        //------------------------------------------------------------
        // Constructor 
        //------------------------------------------------------------
        public ActivityListFilterPage()
        {
            // Resources declared in this page's markup are loaded here, so FindResource can see
            // them only after this call.
            InitializeComponent();
        }

        //------------------------------------------------------- private method
        private DataTemplate CreateFilterButtonTemplate()
        {
            // The factory runs for each item the template creates, so every button gets its own
            // triggers and setters.
            return new DataTemplate(() =>
            {
                var button = new Button();
                // Row and Column come from the bound item, which lets each item place itself in
                // the host Grid.
                button.SetBinding(Grid.RowProperty, "Row");
                button.SetBinding(Grid.ColumnProperty, "Column");
                Grid.SetColumnSpan(button, 1);
                // These starting values match the unselected trigger, so a button looks unselected
                // until IsSelect resolves. Each cast throws if the resource holds another type.
                button.BackgroundColor = (Color)FindResource("NormalBgColor");
                button.FontSize = (double)FindResource("TextSizeNormal");
                button.TextColor = (Color)FindResource("TextColor666Gray");
                button.SetBinding(Button.CommandProperty, "ClickCommand");
                button.CornerRadius = 4;
                button.HeightRequest = 32;
                button.Padding = new Thickness(0, 0);
                button.SetBinding(Button.TextProperty, "Text");

                // When IsSelect matches neither trigger value, no setter applies and the defaults
                // set above stay.
                var unselectedTrigger = new DataTrigger(typeof(Button))
                {
                    Binding = new Binding("IsSelect"),
                    Value = "False"
                };
                unselectedTrigger.Setters.Add(new Setter
                {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = FindResource("NormalBgColor")
                });
                unselectedTrigger.Setters.Add(new Setter
                {
                    Property = Button.TextColorProperty,
                    Value = FindResource("TextColor666Gray")
                });
                button.Triggers.Add(unselectedTrigger);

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
        /// Page resources win over application ones, so this page can override a shared key such as
        /// NormalBgColor.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            // Application.Current must already be set when a button is built.
            return Application.Current.Resources[key];
        }
    }
}
