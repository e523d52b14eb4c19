using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Component.Widget
{
    /// <summary>
    /// 筛选遮罩层：打开时在半透明遮罩上方显示由 FilterContentTemplate 生成的筛选内容，
    /// 点击遮罩关闭；关闭时不显示也不拦截点击。
    /// </summary>
    public class FilterMaskLayout : Grid
    {
        public static readonly BindableProperty IsOpenProperty =
            BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(FilterMaskLayout), false, BindingMode.TwoWay,
                propertyChanged: (bindable, old, neo) => ((FilterMaskLayout)bindable).OnIsOpenChanged((bool)neo));

        public static readonly BindableProperty RunAnimationProperty =
            BindableProperty.Create(nameof(RunAnimation), typeof(bool), typeof(FilterMaskLayout), true);

        public static readonly BindableProperty FilterContentTemplateProperty =
            BindableProperty.Create(nameof(FilterContentTemplate), typeof(DataTemplate), typeof(FilterMaskLayout),
                propertyChanged: (bindable, old, neo) => ((FilterMaskLayout)bindable).OnFilterContentTemplateChanged());

        private readonly BoxView _mask;
        private readonly ContentView _contentHost;

        public FilterMaskLayout()
        {
            _mask = new BoxView
            {
                Color = Color.FromRgba(0, 0, 0, 0.4),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            _mask.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => IsOpen = false) });
            _contentHost = new ContentView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };
            Children.Add(_mask);
            Children.Add(_contentHost);
            ApplyOpenState(IsOpen);
        }

        public bool IsOpen
        {
            get => (bool)GetValue(IsOpenProperty);
            set => SetValue(IsOpenProperty, value);
        }

        public bool RunAnimation
        {
            get => (bool)GetValue(RunAnimationProperty);
            set => SetValue(RunAnimationProperty, value);
        }

        public DataTemplate FilterContentTemplate
        {
            get => (DataTemplate)GetValue(FilterContentTemplateProperty);
            set => SetValue(FilterContentTemplateProperty, value);
        }

        /// <summary>
        /// 当前显示的筛选内容
        /// </summary>
        public View FilterContent => _contentHost.Content;

        private bool _contentCreated;

        /// <summary>
        /// 模板在第一次打开时才生成内容，之后一直复用，直到模板被替换
        /// </summary>
        private void OnFilterContentTemplateChanged()
        {
            _contentCreated = false;
            _contentHost.Content = null;
            if (IsOpen)
            {
                EnsureFilterContent();
            }
        }

        private void EnsureFilterContent()
        {
            if (_contentCreated)
            {
                return;
            }

            _contentCreated = true;
            _contentHost.Content = FilterContentTemplate?.CreateContent() as View;
        }

        private async void OnIsOpenChanged(bool isOpen)
        {
            if (isOpen)
            {
                EnsureFilterContent();
                ApplyOpenState(true);
                if (RunAnimation)
                {
                    _mask.Opacity = 0;
                    _contentHost.TranslationY = -System.Math.Max(_contentHost.Height, 1);
                    await Task.WhenAll(_mask.FadeTo(1, 200), _contentHost.TranslateTo(0, 0, 200));
                }
            }
            else
            {
                if (RunAnimation && _contentHost.IsVisible)
                {
                    await Task.WhenAll(_mask.FadeTo(0, 200), _contentHost.TranslateTo(0, -System.Math.Max(_contentHost.Height, 1), 200));
                }

                // 动画期间可能又被打开
                if (!IsOpen)
                {
                    ApplyOpenState(false);
                }
            }
        }

        private void ApplyOpenState(bool isOpen)
        {
            InputTransparent = !isOpen;
            _mask.IsVisible = isOpen;
            _contentHost.IsVisible = isOpen;
            _mask.Opacity = 1;
            _contentHost.TranslationY = 0;
        }
    }
}
