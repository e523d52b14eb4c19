using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Base
{
    /// <summary>
    /// Button of a filter option that shows whether it is selected.
    /// </summary>
    public class FilterButton : Button
    {
        public static readonly BindableProperty IsSelectedProperty =
            BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(FilterButton), false, BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((FilterButton)bindable).UpdateState());

        public FilterButton()
        {
            CornerRadius = 4;
            UpdateState();
        }

        public bool IsSelected
        {
            get => (bool)GetValue(IsSelectedProperty);
            set => SetValue(IsSelectedProperty, value);
        }

        private void UpdateState()
        {
            BackgroundColor = IsSelected ? Color.FromHex("#E8F4F2") : Color.FromHex("#F5F5F5");
            TextColor = IsSelected ? Color.FromHex("#1B766C") : Color.FromHex("#333333");
        }
    }
}
