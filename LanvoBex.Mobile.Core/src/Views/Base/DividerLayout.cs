using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Base
{
    /// <summary>
    /// A thin horizontal divider line.
    /// </summary>
    public class DividerLayout : BoxView
    {
        /// <summary>The line's colour (e.g. red under an invalid input).</summary>
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(DividerLayout), Color.FromHex("#EEEEEE"),
                propertyChanged: (bindable, oldValue, newValue) => ((DividerLayout)bindable).Color = (Color)newValue);

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        /// <summary>
        /// Space around the line, as list rows set it; a BoxView draws no padding, so it is kept
        /// as the margin.
        /// </summary>
        public Thickness Padding
        {
            get => Margin;
            set => Margin = value;
        }

        public DividerLayout()
        {
            HeightRequest = 1;
            Color = Color.FromHex("#EEEEEE");
            HorizontalOptions = LayoutOptions.FillAndExpand;
        }
    }
}
