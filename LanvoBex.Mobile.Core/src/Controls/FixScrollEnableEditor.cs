using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// Borderless multi-line editor that scrolls its own text inside a scrolling page (the platform
    /// renderer sets it up); Editing comes from BorderlessEditor.
    /// </summary>
    public class FixScrollEnableEditor : BorderlessEditor
    {
    }
}
