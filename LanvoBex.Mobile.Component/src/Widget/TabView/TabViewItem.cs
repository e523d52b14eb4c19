using Xamarin.Forms;

namespace LanvoBex.Mobile.Component.Widget.TabView
{
    /// <summary>
    /// TabView 的一项：标签栏上的文字和图标，以及选中时显示的内容
    /// </summary>
    [ContentProperty(nameof(Content))]
    public class TabViewItem : BindableObject
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(TabViewItem), propertyChanged: OnHeaderChanged);

        public static readonly BindableProperty IconProperty =
            BindableProperty.Create(nameof(Icon), typeof(ImageSource), typeof(TabViewItem), propertyChanged: OnHeaderChanged);

        public static readonly BindableProperty IconSelectedProperty =
            BindableProperty.Create(nameof(IconSelected), typeof(ImageSource), typeof(TabViewItem), propertyChanged: OnHeaderChanged);

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(TabViewItem), Color.FromHex("#999999"), propertyChanged: OnHeaderChanged);

        public static readonly BindableProperty TextColorSelectedProperty =
            BindableProperty.Create(nameof(TextColorSelected), typeof(Color), typeof(TabViewItem), Color.FromHex("#1B7665"), propertyChanged: OnHeaderChanged);

        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(TabViewItem), 11d, propertyChanged: OnHeaderChanged);

        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(View), typeof(TabViewItem),
                propertyChanged: (bindable, old, neo) => ((TabViewItem)bindable).Owner?.OnItemContentChanged((TabViewItem)bindable, (View)old));

        public static readonly BindableProperty IsSelectedProperty =
            BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(TabViewItem), false, propertyChanged: OnHeaderChanged);

        public static readonly BindableProperty TabAnimationProperty =
            BindableProperty.Create(nameof(TabAnimation), typeof(ITabViewItemAnimation), typeof(TabViewItem));

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public ImageSource Icon
        {
            get => (ImageSource)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        /// <summary>
        /// 选中时的图标，未设置时用 Icon
        /// </summary>
        public ImageSource IconSelected
        {
            get => (ImageSource)GetValue(IconSelectedProperty);
            set => SetValue(IconSelectedProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public Color TextColorSelected
        {
            get => (Color)GetValue(TextColorSelectedProperty);
            set => SetValue(TextColorSelectedProperty, value);
        }

        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        /// <summary>
        /// 由 TabView 维护
        /// </summary>
        public bool IsSelected
        {
            get => (bool)GetValue(IsSelectedProperty);
            internal set => SetValue(IsSelectedProperty, value);
        }

        /// <summary>
        /// 选中、取消选中时对标签执行的动画
        /// </summary>
        public ITabViewItemAnimation TabAnimation
        {
            get => (ITabViewItemAnimation)GetValue(TabAnimationProperty);
            set => SetValue(TabAnimationProperty, value);
        }

        internal TabView Owner { get; set; }

        /// <summary>
        /// 标签栏上显示这一项的视图
        /// </summary>
        internal View Header { get; set; }

        internal void ApplyInheritedBindingContext(object bindingContext) => SetInheritedBindingContext(this, bindingContext);

        private static void OnHeaderChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var item = (TabViewItem)bindable;
            item.Owner?.UpdateHeader(item);
        }
    }
}
