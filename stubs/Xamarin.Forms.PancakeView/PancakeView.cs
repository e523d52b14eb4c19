// Stand-in for Xamarin.Forms.PancakeView: a content view with rounded corners, a border and a drop
// shadow, each held as a bindable property for the renderer to draw.
namespace Xamarin.Forms.PancakeView
{
    public enum ShadowRenderingMode
    {
        Fast,
        Quality
    }

    public class Border : BindableObject
    {
        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color), typeof(Color), typeof(Border), Color.Default);

        public static readonly BindableProperty ThicknessProperty =
            BindableProperty.Create(nameof(Thickness), typeof(int), typeof(Border), 0);

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public int Thickness
        {
            get => (int)GetValue(ThicknessProperty);
            set => SetValue(ThicknessProperty, value);
        }
    }

    public class DropShadow : BindableObject
    {
        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color), typeof(Color), typeof(DropShadow), Color.Black);

        public static readonly BindableProperty BlurRadiusProperty =
            BindableProperty.Create(nameof(BlurRadius), typeof(float), typeof(DropShadow), 10f);

        public static readonly BindableProperty OffsetProperty =
            BindableProperty.Create(nameof(Offset), typeof(Point), typeof(DropShadow), new Point(0, 0));

        public static readonly BindableProperty RenderingModeProperty =
            BindableProperty.Create(nameof(RenderingMode), typeof(ShadowRenderingMode), typeof(DropShadow), ShadowRenderingMode.Fast);

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public float BlurRadius
        {
            get => (float)GetValue(BlurRadiusProperty);
            set => SetValue(BlurRadiusProperty, value);
        }

        public Point Offset
        {
            get => (Point)GetValue(OffsetProperty);
            set => SetValue(OffsetProperty, value);
        }

        public ShadowRenderingMode RenderingMode
        {
            get => (ShadowRenderingMode)GetValue(RenderingModeProperty);
            set => SetValue(RenderingModeProperty, value);
        }
    }

    public class PancakeView : ContentView
    {
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(CornerRadius), typeof(PancakeView), default(CornerRadius));

        public static readonly BindableProperty BorderProperty =
            BindableProperty.Create(nameof(Border), typeof(Border), typeof(PancakeView));

        public static readonly BindableProperty ShadowProperty =
            BindableProperty.Create(nameof(Shadow), typeof(DropShadow), typeof(PancakeView));

        public CornerRadius CornerRadius
        {
            get => (CornerRadius)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public Border Border
        {
            get => (Border)GetValue(BorderProperty);
            set => SetValue(BorderProperty, value);
        }

        public DropShadow Shadow
        {
            get => (DropShadow)GetValue(ShadowProperty);
            set => SetValue(ShadowProperty, value);
        }
    }
}
