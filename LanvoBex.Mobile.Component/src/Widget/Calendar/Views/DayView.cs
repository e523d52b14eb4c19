using System.ComponentModel;
using LanvoBex.Mobile.Component.Widget.Calendar.Models;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Component.Widget.Calendar.Views
{
    /// <summary>
    /// 日历的一格：显示 DayModel 的文字、选中底色和事件标记，点击时执行 DayModel.SelectCommand
    /// </summary>
    public class DayView : ContentView
    {
        public static readonly BindableProperty SelectedColorProperty =
            BindableProperty.Create(nameof(SelectedColor), typeof(Color), typeof(DayView), Color.FromHex("#1B7665"), propertyChanged: Update);

        public static readonly BindableProperty SelectedTextColorProperty =
            BindableProperty.Create(nameof(SelectedTextColor), typeof(Color), typeof(DayView), Color.White, propertyChanged: Update);

        public static readonly BindableProperty DeselectedTextColorProperty =
            BindableProperty.Create(nameof(DeselectedTextColor), typeof(Color), typeof(DayView), Color.FromHex("#333333"), propertyChanged: Update);

        public static readonly BindableProperty EventIndicatorColorProperty =
            BindableProperty.Create(nameof(EventIndicatorColor), typeof(Color), typeof(DayView), Color.FromHex("#1B7665"), propertyChanged: Update);

        public static readonly BindableProperty EventIndicatorSelectedColorProperty =
            BindableProperty.Create(nameof(EventIndicatorSelectedColor), typeof(Color), typeof(DayView), Color.White, propertyChanged: Update);

        public static readonly BindableProperty LabelStyleProperty =
            BindableProperty.Create(nameof(LabelStyle), typeof(Style), typeof(DayView), propertyChanged: (b, o, n) => ((DayView)b)._label.Style = (Style)n);

        private readonly Frame _background;
        private readonly Label _label;
        private readonly BoxView _indicator;
        private DayModel _model;

        public DayView()
        {
            _label = new Label
            {
                FontSize = 14,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            _indicator = new BoxView
            {
                WidthRequest = 4,
                HeightRequest = 4,
                CornerRadius = 2,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 0, 0, 3)
            };
            _background = new Frame
            {
                Padding = 0,
                HasShadow = false,
                CornerRadius = 16,
                HeightRequest = 36,
                BackgroundColor = Color.Transparent,
                Content = new Grid { Children = { _label, _indicator } }
            };
            Padding = new Thickness(2);
            Content = _background;
            GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    if (_model != null && _model.IsEnabled)
                    {
                        _model.SelectCommand?.Execute(_model);
                    }
                })
            });
            Refresh();
        }

        public Color SelectedColor
        {
            get => (Color)GetValue(SelectedColorProperty);
            set => SetValue(SelectedColorProperty, value);
        }

        public Color SelectedTextColor
        {
            get => (Color)GetValue(SelectedTextColorProperty);
            set => SetValue(SelectedTextColorProperty, value);
        }

        public Color DeselectedTextColor
        {
            get => (Color)GetValue(DeselectedTextColorProperty);
            set => SetValue(DeselectedTextColorProperty, value);
        }

        public Color EventIndicatorColor
        {
            get => (Color)GetValue(EventIndicatorColorProperty);
            set => SetValue(EventIndicatorColorProperty, value);
        }

        public Color EventIndicatorSelectedColor
        {
            get => (Color)GetValue(EventIndicatorSelectedColorProperty);
            set => SetValue(EventIndicatorSelectedColorProperty, value);
        }

        public Style LabelStyle
        {
            get => (Style)GetValue(LabelStyleProperty);
            set => SetValue(LabelStyleProperty, value);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (_model != null)
            {
                _model.PropertyChanged -= ModelPropertyChanged;
            }

            _model = BindingContext as DayModel;
            if (_model != null)
            {
                _model.PropertyChanged += ModelPropertyChanged;
            }

            Refresh();
        }

        private void ModelPropertyChanged(object sender, PropertyChangedEventArgs e) => Refresh();

        private static void Update(BindableObject bindable, object oldValue, object newValue) => ((DayView)bindable).Refresh();

        private void Refresh()
        {
            if (_label == null)
            {
                return;
            }

            var model = _model;
            var selected = model?.IsSelected == true;
            _label.Text = model?.Text;
            _label.TextColor = selected ? SelectedTextColor : DeselectedTextColor;
            _label.Opacity = model == null || (model.IsEnabled && model.IsInRange) ? 1 : 0.35;
            _background.BackgroundColor = selected ? SelectedColor : Color.Transparent;
            _indicator.IsVisible = model?.HasEvent == true;
            _indicator.Color = selected ? EventIndicatorSelectedColor : EventIndicatorColor;
        }
    }
}
