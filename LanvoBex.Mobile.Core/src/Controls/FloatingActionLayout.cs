using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// One entry of a floating action button's menu.
    /// </summary>
    public class MenuItem
    {
        public string Text { get; set; }

        public ImageSource ImageSource { get; set; }

        public Func<Task> ClickFunc { get; set; }
    }

    /// <summary>
    /// A content area (FillContent) with a floating action button above its lower right corner. The
    /// button lets the user pick one of the menu entries, or runs the only entry at once when
    /// HideMenusWhenSingle is set; without entries it is hidden.
    /// </summary>
    public class FloatingActionLayout : ContentView
    {
        public static readonly BindableProperty FillContentProperty = BindableProperty.Create(nameof(FillContent), typeof(View), typeof(FloatingActionLayout), null,
            propertyChanged: (bindable, oldValue, newValue) => ((FloatingActionLayout)bindable).UpdateFillContent((View)oldValue, (View)newValue));

        public static readonly BindableProperty FabImageSourceProperty = BindableProperty.Create(nameof(FabImageSource), typeof(ImageSource), typeof(FloatingActionLayout), null,
            propertyChanged: (bindable, oldValue, newValue) => ((FloatingActionLayout)bindable)._fab.ImageSource = (ImageSource)newValue);

        public static readonly BindableProperty FabTextProperty = BindableProperty.Create(nameof(FabText), typeof(string), typeof(FloatingActionLayout), null,
            propertyChanged: (bindable, oldValue, newValue) => ((FloatingActionLayout)bindable)._fab.Text = (string)newValue);

        public static readonly BindableProperty MenusProperty = BindableProperty.Create(nameof(Menus), typeof(ObservableCollection<MenuItem>), typeof(FloatingActionLayout), null,
            propertyChanged: (bindable, oldValue, newValue) => ((FloatingActionLayout)bindable).UpdateFab());

        public static readonly BindableProperty HideMenusWhenSingleProperty = BindableProperty.Create(nameof(HideMenusWhenSingle), typeof(bool), typeof(FloatingActionLayout), false);

        private readonly Grid _root;
        private readonly Button _fab;

        public FloatingActionLayout()
        {
            _fab = new Button
            {
                CornerRadius = 24,
                HeightRequest = 48,
                Padding = new Thickness(12, 0),
                Margin = new Thickness(0, 0, 16, 24),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.End,
                TextColor = Color.White,
                BackgroundColor = Application.Current?.Resources.TryGetValue("PrimaryColor", out var color) == true && color is Color primary ? primary : Color.FromHex("#2F6BFF"),
                IsVisible = false
            };
            _fab.Clicked += async (sender, e) => await OnFabClickedAsync();
            _root = new Grid();
            _root.Children.Add(_fab);
            Content = _root;
        }

        public View FillContent
        {
            get => (View)GetValue(FillContentProperty);
            set => SetValue(FillContentProperty, value);
        }

        public ImageSource FabImageSource
        {
            get => (ImageSource)GetValue(FabImageSourceProperty);
            set => SetValue(FabImageSourceProperty, value);
        }

        public string FabText
        {
            get => (string)GetValue(FabTextProperty);
            set => SetValue(FabTextProperty, value);
        }

        public bool HideMenusWhenSingle
        {
            get => (bool)GetValue(HideMenusWhenSingleProperty);
            set => SetValue(HideMenusWhenSingleProperty, value);
        }

        public ObservableCollection<MenuItem> Menus
        {
            get => (ObservableCollection<MenuItem>)GetValue(MenusProperty);
            set => SetValue(MenusProperty, value);
        }

        private void UpdateFillContent(View oldView, View newView)
        {
            if (oldView != null)
            {
                _root.Children.Remove(oldView);
            }
            if (newView != null)
            {
                // Below the button, which stays the last child.
                _root.Children.Insert(0, newView);
            }
        }

        private void UpdateFab()
        {
            _fab.IsVisible = Menus?.Count > 0;
        }

        private async Task OnFabClickedAsync()
        {
            var menus = Menus?.ToList();
            if (menus == null || menus.Count == 0)
            {
                return;
            }

            var menu = menus[0];
            if (menus.Count > 1 || !HideMenusWhenSingle)
            {
                var page = Application.Current?.MainPage;
                if (page == null)
                {
                    return;
                }
                var text = await page.DisplayActionSheet(FabText, "取消", null, menus.Select(t => t.Text).ToArray());
                menu = menus.FirstOrDefault(t => t.Text == text);
            }

            if (menu?.ClickFunc != null)
            {
                await menu.ClickFunc();
            }
        }
    }
}
