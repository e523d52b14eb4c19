/*
 * Builds, in code, the button shown for one filter option, bound to the option's SelectedCommand
 * and Text. Two data triggers on IsSelected swap the background and text colors between a normal
 * pair and a selected pair. Every color and the font size come from named resources through
 * FindResource. FindResource searches the button itself, then each entry of parentValues in order,
 * then the running application, and throws if the key is nowhere. So parentValues should be filled
 * before LoadDataTemplate runs whenever the resources live on ancestors.
 */
namespace LanvoBex.Mobile.Core.Views.Bills.VirtualOrder.SubViews
{
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;

    public partial class VirtualOrderFilterPage
    {
        private sealed partial class OptionButtonTemplate
        {
            /// <summary>
            /// Ancestors searched for resources, in array order; null skips straight to the current
            /// application's resources.
            /// </summary>
            internal object[] parentValues;

            /// <summary>
            /// Each call creates a fresh Button, so options never share an instance or its
            /// triggers.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var button = new Button();
                NameScope.SetNameScope(button, new Xamarin.Forms.Internals.NameScope());
                button.Padding = new Thickness(0, 0);
                // Same colors as the unselected trigger's setters, so the button looks unselected
                // until IsSelected says otherwise.
                button.BackgroundColor = (Color)FindResource(button, "NormalBgColor");
                button.SetBinding(Button.CommandProperty, new Binding("SelectedCommand"));
                button.CornerRadius = 4;
                button.FontSize = (double)FindResource(button, "TextSizeNormal");
                button.HeightRequest = 32;
                button.SetBinding(Button.TextProperty, new Binding("Text"));
                button.TextColor = (Color)FindResource(button, "TextColor666Gray");

                // Matches when the bound IsSelected equals the string "False" and restores the
                // normal colors.
                var unselectedTrigger = new DataTrigger(typeof(Button));
                unselectedTrigger.Binding = new Binding("IsSelected");
                unselectedTrigger.Value = "False";
                unselectedTrigger.Setters.Add(new Setter
                {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = FindResource(button, "NormalBgColor")
                });
                unselectedTrigger.Setters.Add(new Setter
                {
                    Property = Button.TextColorProperty,
                    Value = FindResource(button, "TextColor666Gray")
                });
                button.Triggers.Add(unselectedTrigger);

                // Matches when IsSelected equals "True" and applies the selected background and
                // the primary text color.
                var selectedTrigger = new DataTrigger(typeof(Button));
                selectedTrigger.Binding = new Binding("IsSelected");
                selectedTrigger.Value = "True";
                selectedTrigger.Setters.Add(new Setter
                {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = FindResource(button, "ButtonSelectBgColor")
                });
                selectedTrigger.Setters.Add(new Setter
                {
                    Property = Button.TextColorProperty,
                    Value = FindResource(button, "PrimaryColor")
                });
                button.Triggers.Add(selectedTrigger);

                return button;
            }

            /// <summary>
            /// Returns the first match in a fixed order: the element's own resources, the parents,
            /// then Application.Current.
            /// </summary>
            private object FindResource(VisualElement element, string key)
            {
                object value;
                if (element.Resources != null && element.Resources.TryGetValue(key, out value))
                    return value;

                if (parentValues != null)
                {
                    foreach (var parent in parentValues)
                    {
                        // A parent that is neither a VisualElement nor an Application is skipped.
                        if (parent is VisualElement visualElement && visualElement.Resources != null && visualElement.Resources.TryGetValue(key, out value))
                            return value;
                        if (parent is Application application && application.Resources != null && application.Resources.TryGetValue(key, out value))
                            return value;
                    }
                }

                if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                    return value;

                // A missing key fails the whole template build rather than leaving a default
                // color.
                throw new InvalidOperationException($"StaticResource not found for key {key}");
            }
        }
    }
}
