using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// A button that keeps its Padding around the text (the select buttons of the product rows).
    /// </summary>
    public class PaddingButton : Button
    {
    }
}
