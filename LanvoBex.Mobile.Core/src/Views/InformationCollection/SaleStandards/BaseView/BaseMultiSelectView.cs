using System.Collections;
using LanvoBex.Mobile.Core.Controls;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.InformationCollection.SaleStandards.BaseView
{
    /// <summary>
    /// A multiple-choice question: title, sub-title (marked * when MustInput) and its items
    /// (MultiSelectItemViewModel: Text, IsSelect, ClickCommand) as buttons that a tap ticks or
    /// unticks.
    /// </summary>
    public class BaseMultiSelectView : StackLayout
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(BaseMultiSelectView), null);
        public static readonly BindableProperty SubTitleProperty = BindableProperty.Create(nameof(SubTitle), typeof(string), typeof(BaseMultiSelectView), null);
        public static readonly BindableProperty MustInputProperty = BindableProperty.Create(nameof(MustInput), typeof(bool), typeof(BaseMultiSelectView), false);
        public static readonly BindableProperty ItemsProperty = BindableProperty.Create(nameof(Items), typeof(IEnumerable), typeof(BaseMultiSelectView), null);

        public BaseMultiSelectView()
        {
            Spacing = 8;
            var title = new Label { FontSize = 16, FontAttributes = FontAttributes.Bold, TextColor = Color.Black };
            title.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
            var must = new Label { Text = "*", TextColor = Color.Red };
            must.SetBinding(IsVisibleProperty, new Binding(nameof(MustInput), source: this));
            var subTitle = new Label { FontSize = 14, TextColor = Color.FromHex("#666666") };
            subTitle.SetBinding(Label.TextProperty, new Binding(nameof(SubTitle), source: this));

            var items = new WrapLayout { ColumnSpacing = 8, RowSpacing = 8 };
            items.SetBinding(BindableLayout.ItemsSourceProperty, new Binding(nameof(Items), source: this));
            BindableLayout.SetItemTemplate(items, new DataTemplate(() =>
            {
                var button = new Button { FontSize = 14, HeightRequest = 32, Padding = new Thickness(12, 0), CornerRadius = 4, BackgroundColor = Color.FromHex("#F6F6F8"), TextColor = Color.FromHex("#333333") };
                button.SetBinding(Button.TextProperty, "Text");
                button.SetBinding(Button.CommandProperty, "ClickCommand");
                var selected = new DataTrigger(typeof(Button)) { Binding = new Binding("IsSelect"), Value = true };
                selected.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = Color.White });
                selected.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Application.Current?.Resources.TryGetValue("PrimaryColor", out var color) == true ? color : Color.Green });
                button.Triggers.Add(selected);
                return button;
            }));

            Children.Add(title);
            Children.Add(new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 2, Children = { must, subTitle } });
            Children.Add(items);
        }

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public string SubTitle { get => (string)GetValue(SubTitleProperty); set => SetValue(SubTitleProperty, value); }
        public bool MustInput { get => (bool)GetValue(MustInputProperty); set => SetValue(MustInputProperty, value); }
        public IEnumerable Items { get => (IEnumerable)GetValue(ItemsProperty); set => SetValue(ItemsProperty, value); }
    }
}
