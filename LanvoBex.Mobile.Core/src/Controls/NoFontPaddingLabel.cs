using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// Label whose renderer drops the font's extra top and bottom padding.
    /// </summary>
    public class NoFontPaddingLabel : Label
    {
    }
}
