using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.AddCustomer
{
    /// <summary>
    /// Section of an add form: a title (plain Title, or FormattableStringTitle when set) with an add
    /// button beside it, and ChildView below. The button runs AddButtonCommand and shows while
    /// IsAddButtonVisible is true.
    /// </summary>
    public class HeaderWithAddButtonItemView : StackLayout
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(HeaderWithAddButtonItemView), default(string));
        public static readonly BindableProperty FormattableStringTitleProperty = BindableProperty.Create(nameof(FormattableStringTitle), typeof(FormattedString), typeof(HeaderWithAddButtonItemView), default(FormattedString));
        public static readonly BindableProperty AddButtonCommandProperty = BindableProperty.Create(nameof(AddButtonCommand), typeof(ICommand), typeof(HeaderWithAddButtonItemView), default(ICommand));
        public static readonly BindableProperty IsAddButtonVisibleProperty = BindableProperty.Create(nameof(IsAddButtonVisible), typeof(bool), typeof(HeaderWithAddButtonItemView), true);
        public static readonly BindableProperty ChildViewProperty = BindableProperty.Create(nameof(ChildView), typeof(View), typeof(HeaderWithAddButtonItemView), default(View),
            propertyChanged: (bindable, oldValue, newValue) => ((HeaderWithAddButtonItemView)bindable)._childContainer.Content = (View)newValue);

        private readonly ContentView _childContainer = new ContentView();

        public HeaderWithAddButtonItemView()
        {
            Spacing = 0;
            var title = new Label { FontSize = 16, FontAttributes = FontAttributes.Bold, TextColor = Color.Black, HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.Center };
            title.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
            var addButton = new Button { Text = "添加", BackgroundColor = Color.Transparent, HorizontalOptions = LayoutOptions.End };
            addButton.SetBinding(Button.CommandProperty, new Binding(nameof(AddButtonCommand), source: this));
            addButton.SetBinding(IsVisibleProperty, new Binding(nameof(IsAddButtonVisible), source: this));
            _titleLabel = title;
            Children.Add(new StackLayout { Orientation = StackOrientation.Horizontal, Children = { title, addButton } });
            Children.Add(_childContainer);
        }

        private readonly Label _titleLabel;

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }

        public FormattedString FormattableStringTitle
        {
            get => (FormattedString)GetValue(FormattableStringTitleProperty);
            set
            {
                SetValue(FormattableStringTitleProperty, value);
                _titleLabel.FormattedText = value;
            }
        }

        public ICommand AddButtonCommand { get => (ICommand)GetValue(AddButtonCommandProperty); set => SetValue(AddButtonCommandProperty, value); }
        public bool IsAddButtonVisible { get => (bool)GetValue(IsAddButtonVisibleProperty); set => SetValue(IsAddButtonVisibleProperty, value); }
        public View ChildView { get => (View)GetValue(ChildViewProperty); set => SetValue(ChildViewProperty, value); }
    }
}
