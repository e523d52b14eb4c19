/*
 * Builds the item template for this filter page's tag buttons. Each generated button runs the view
 * model's SelectTagCommand with its bound item as the parameter and shows the item's Text. It
 * switches from the normal style to the active style while the item's IsSelected matches the
 * trigger. Styles are looked up in the page's resources first, then in the application's.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Models.Common;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Service;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using LanvoBex.Mobile.Core.Models;
using LanvoBex.Mobile.Core.Extensions;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    public partial class CustomerClientFilterPage : LayoutPopupPage
    {
        private Xamarin.Forms.DataTemplate CreateTagButtonTemplate()
        {
            return new Xamarin.Forms.DataTemplate(() =>
            {
                var button = new Xamarin.Forms.Button
                {
                    Style = (Xamarin.Forms.Style)FindTemplateResource("StatusFilterButtonNormalStyle")
                };
                // The source is set to viewModel explicitly because each button's binding context
                // is its tag item, not the page's view model.
                button.SetBinding(Xamarin.Forms.Button.CommandProperty, new Xamarin.Forms.Binding("SelectTagCommand", source: viewModel));
                button.SetBinding(Xamarin.Forms.Button.CommandParameterProperty, new Xamarin.Forms.Binding("."));
                button.SetBinding(Xamarin.Forms.Button.TextProperty, new Xamarin.Forms.Binding("Text"));

                // When IsSelected stops matching, the trigger's setter is undone, so the button
                // goes back to the normal style.
                var selectedTrigger = new Xamarin.Forms.DataTrigger(typeof(Xamarin.Forms.Button))
                {
                    Binding = new Xamarin.Forms.Binding("IsSelected"),
                    Value = "True"
                };
                selectedTrigger.Setters.Add(new Xamarin.Forms.Setter
                {
                    Property = Xamarin.Forms.Button.StyleProperty,
                    Value = FindTemplateResource("StatusFilterButtonActiveStyle")
                });
                button.Triggers.Add(selectedTrigger);

                return button;
            });
        }

        private object FindTemplateResource(string key)
        {
            // Page resources are checked first, so a page-level key hides an application-level key
            // with the same name.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;

            var application = Xamarin.Forms.Application.Current;
            if (application?.Resources != null && application.Resources.TryGetValue(key, out value))
                return value;

            // A key found in neither dictionary yields null, which leaves the button's Style
            // unset.
            return null;
        }
    }
}
