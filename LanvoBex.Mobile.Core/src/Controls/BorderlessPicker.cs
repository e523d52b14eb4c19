using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// Picker drawn without the platform underline; the Android renderer
    /// (BorderlessPickerRenderer) fills it with BackgroundColor and trims its minimum size.
    /// </summary>
    public class BorderlessPicker : Picker
    {
    }
}
