/*
 * A plain settings holder for a view: the toolbar and status bar default to shown, and the other
 * flags default to false.
 */
namespace LanvoBex.Mobile.Core.Views
{
    public class Config
    {
        public bool IsHideProgress { get; set; }

        public bool ShowToolbar { get; set; } = true;

        public bool ShowStatusBar { get; set; } = true;


        public bool ResizeOnKeyboard { get; set; }
        public bool FullScreen { get; set; }
    }
}
