using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// Page with a toolbar (back button, title, a view on the right) above its SubContent.
    /// </summary>
    public class ToolbarPage : BasePage
    {
        public static readonly BindableProperty SubContentProperty =
            BindableProperty.Create(nameof(SubContent), typeof(View), typeof(ToolbarPage), null,
                propertyChanged: (bindable, oldValue, newValue) => ((ToolbarPage)bindable).UpdateSubContent((View)newValue));

        public static readonly BindableProperty ToolbarRightViewProperty =
            BindableProperty.Create(nameof(ToolbarRightView), typeof(View), typeof(ToolbarPage), null,
                propertyChanged: (bindable, oldValue, newValue) => ((ToolbarPage)bindable)._toolbar.CustomerView = (View)newValue);

        private readonly BaseToolbar _toolbar;
        private readonly Grid _root;

        public ToolbarPage()
        {
            _toolbar = new BaseToolbar { BackgroundColor = Color.White, BackCommand = new Command(OnBackButtonClick) };
            _toolbar.SetBinding(BaseToolbar.ToolBarTitleProperty, new Binding(nameof(Title), source: this));
            _root = new Grid
            {
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star },
                }
            };
            _root.Children.Add(_toolbar, 0, 0);
            Content = _root;
        }

        public View Toolbar => _toolbar;

        public Color ToolbarBackgroundColor
        {
            get => _toolbar.BackgroundColor;
            set => _toolbar.BackgroundColor = value;
        }

        public View SubContent
        {
            get => (View)GetValue(SubContentProperty);
            set => SetValue(SubContentProperty, value);
        }

        public View ToolbarRightView
        {
            get => (View)GetValue(ToolbarRightViewProperty);
            set => SetValue(ToolbarRightViewProperty, value);
        }

        private View _subContent;

        /// <summary>The toolbar's back button; pops the page.</summary>
        public virtual async void OnBackButtonClick()
        {
            await Helpers.NavigationHelper.PopPageAsync();
        }

        private void UpdateSubContent(View view)
        {
            if (_subContent != null)
            {
                _root.Children.Remove(_subContent);
            }
            _subContent = view;
            if (view != null)
            {
                _root.Children.Add(view, 0, 1);
            }
        }
    }
}
