/*
 * A filter button that takes its selection, text and command from a FilterButtonModel assigned to
 * its Model property.
 */
using LanvoBex.Mobile.Core.ViewModels.Common;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Base
{
    public class BindFilterButton : FilterButton
    {
        public BindFilterButton()
        {
            // The binding context follows Model on this control, so the three path bindings below
            // resolve against the model rather than any inherited page context.
            SetBinding(BindingContextProperty, new Binding("Model", source: this));
            this.SetBinding(IsSelectedProperty, "IsSelected");
            this.SetBinding(TextProperty, "Text");
            this.SetBinding(CommandProperty, "SelectedCommand");

        }

        public FilterButtonModel Model { get { return (FilterButtonModel)GetValue(ModelProperty); } set { SetValue(ModelProperty, value); } }

        public static readonly BindableProperty ModelProperty = BindableProperty.Create("Model", typeof(FilterButtonModel), typeof(BindFilterButton), null, BindingMode.OneWay);
    }
}
