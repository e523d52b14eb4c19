/*
 * Builds the item template for the filter popup's option buttons and looks up the styling values
 * it needs. Each button created by the template binds its text and command to the item it shows.
 * Two data triggers on the item's IsSelected value switch the background and text colours between
 * a normal and a selected look. Colours and font size come from a lookup that checks the page's
 * own resources before the application's.
 */
using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Core.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using LanvoBex.Mobile.Core.ViewModels.Bills.VirtualOrder;

namespace LanvoBex.Mobile.Core.Views.Bills.VirtualOrder.SubViews
{
    public partial class VirtualOrderFilterPage : LayoutPopupPage
    {
        private DataTemplate CreateFilterButtonTemplate()
        {
            // The factory runs once per item, so every button gets its own bindings and trigger
            // instances.
            return new DataTemplate(() =>
            {
                var button = new Button
                {
                    Padding = new Thickness(0d, 0d),
                    CornerRadius = 4,
                    HeightRequest = 32d,
                };
                Grid.SetColumnSpan(button, 1);
                // These base colours match the not-selected setters, so a button keeps the normal
                // look while no trigger applies.
                button.BackgroundColor = (Color)FindStaticResource("NormalBgColor");
                button.SetBinding(Button.CommandProperty, new Binding("SelectedCommand"));
                button.FontSize = (double)FindStaticResource("TextSizeNormal");
                button.SetBinding(Button.TextProperty, new Binding("Text"));
                button.TextColor = (Color)FindStaticResource("TextColor666Gray");

                // The two triggers are mirror images: removing either one leaves a button stuck in
                // the other state's colours after IsSelected changes.
                var notSelectedTrigger = new DataTrigger(typeof(Button))
                {
                    Binding = new Binding("IsSelected"),
                    Value = "False",
                };
                notSelectedTrigger.Setters.Add(new Setter
                {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = FindStaticResource("NormalBgColor"),
                });
                notSelectedTrigger.Setters.Add(new Setter
                {
                    Property = Button.TextColorProperty,
                    Value = FindStaticResource("TextColor666Gray"),
                });
                button.Triggers.Add(notSelectedTrigger);

                var selectedTrigger = new DataTrigger(typeof(Button))
                {
                    Binding = new Binding("IsSelected"),
                    Value = "True",
                };
                selectedTrigger.Setters.Add(new Setter
                {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = FindStaticResource("ButtonSelectBgColor"),
                });
                selectedTrigger.Setters.Add(new Setter
                {
                    Property = Button.TextColorProperty,
                    Value = FindStaticResource("PrimaryColor"),
                });
                button.Triggers.Add(selectedTrigger);

                return button;
            });
        }

        /// <summary>
        /// Page-level entries take precedence over application entries with the same key. A key
        /// found in neither place makes the application dictionary's indexer throw rather than
        /// return null.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
