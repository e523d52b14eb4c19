using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// Entry drawn without the platform underline; Padding is the space the renderer leaves around the text.
    /// </summary>
    public class BorderlessEntry : Entry
    {
        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(BorderlessEntry), default(Thickness));

        public Thickness Padding
        {
            get => (Thickness)GetValue(PaddingProperty);
            set => SetValue(PaddingProperty, value);
        }
    }
}
