/*
 * Plain settable values for an alert: title, message, cancel and commit button captions, and a
 * CloseOutside flag, with no logic.
 */
namespace LanvoBex.Mobile.Core.Controls
{
    public class AlertMessagePageOptions
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public bool CloseOutside { get; set; }
        public string CancelButtonText { get; set; }
        public string CommitButtonText { get; set; }
    }
}
