/*
 * Builds, in code, the view for one channel item: a label showing the item's Name. Tapping it runs
 * the view model's ChannelClickCommand with that item, and a data trigger turns it bold and
 * primary-colored while IsSelected holds. Colors are looked up through FindResource, which checks
 * this view's own resources before the application's.
 */
namespace LanvoBex.Mobile.Core.Views.Customer.Cp.Filter
{
    using LanvoBex.Mobile.Core.Controls;
    using LanvoBex.Mobile.Core.Extensions;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class MoreFilterPopup : FilterPopup
    {
        object LoadDataTemplate()
        {
            var label = new Label
            {
                Padding = new Thickness(0, 13),
                FontSize = (double)((IMarkupExtension)new AutoZoomExtension { Value = "14" }).ProvideValue(null),
                TextColor = (Color)FindResource("TextColorDrak")
            };
            label.SetBinding(Label.TextProperty, new Binding("Name"));

            var tapGesture = new TapGestureRecognizer();
            // The explicit source ties the command to the view model, since the label's binding
            // context is the channel item rather than the view model.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ChannelClickCommand", source: viewModel));
            // "." passes the whole bound item as the command parameter.
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            label.GestureRecognizers.Add(tapGesture);

            var trigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("IsSelected"),
                Value = "True"
            };
            trigger.Setters.Add(new Setter
            {
                Property = Label.TextColorProperty,
                Value = FindResource("PrimaryColor")
            });
            trigger.Setters.Add(new Setter
            {
                Property = Label.FontAttributesProperty,
                Value = FontAttributes.Bold
            });
            label.Triggers.Add(trigger);

            return label;
        }

        object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            // Reached only when local resources are missing or lack the key; the application
            // dictionary's indexer throws if the key is absent there too.
            return Application.Current.Resources[key];
        }
    }
}
