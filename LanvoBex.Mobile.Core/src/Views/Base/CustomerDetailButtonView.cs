using System.Collections;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Base
{
    /// <summary>
    /// Grid of a customer detail page's function buttons, ColumnCount a row: each button shows
    /// the item's IconSource and Text and runs its ItemClickCommand when tapped.
    /// </summary>
    public class CustomerDetailButtonView : FlexLayout
    {
        public static readonly BindableProperty ButtonsSourceProperty =
            BindableProperty.Create(nameof(ButtonsSource), typeof(IEnumerable), typeof(CustomerDetailButtonView), default(IEnumerable),
                propertyChanged: (bindable, oldValue, newValue) => BindableLayout.SetItemsSource(bindable, (IEnumerable)newValue));

        public static readonly BindableProperty ColumnCountProperty =
            BindableProperty.Create(nameof(ColumnCount), typeof(int), typeof(CustomerDetailButtonView), 4);

        public CustomerDetailButtonView()
        {
            Wrap = FlexWrap.Wrap;
            BindableLayout.SetItemTemplate(this, new DataTemplate(() =>
            {
                var icon = new Image { WidthRequest = 32, HeightRequest = 32, HorizontalOptions = LayoutOptions.Center };
                icon.SetBinding(Image.SourceProperty, "IconSource");
                var text = new Label { FontSize = 12, TextColor = Color.Black, HorizontalOptions = LayoutOptions.Center };
                text.SetBinding(Label.TextProperty, "Text");
                var tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandProperty, "ItemClickCommand");
                var button = new StackLayout { Padding = new Thickness(0, 8), Children = { icon, text }, GestureRecognizers = { tap } };
                SetBasis(button, new FlexBasis(1f / ColumnCount, true));
                return button;
            }));
        }

        public IEnumerable ButtonsSource
        {
            get => (IEnumerable)GetValue(ButtonsSourceProperty);
            set => SetValue(ButtonsSourceProperty, value);
        }

        public int ColumnCount
        {
            get => (int)GetValue(ColumnCountProperty);
            set => SetValue(ColumnCountProperty, value);
        }
    }
}
