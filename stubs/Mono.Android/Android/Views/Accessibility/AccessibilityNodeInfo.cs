// Stand-in for Android.Views.Accessibility: the actions an accessibility service asks of a view, and the name of the
// text argument of "set text".
namespace Android.Views.Accessibility
{
    public enum Action
    {
        Focus = 1,
        Click = 16,
        LongClick = 32,
        SetText = 2097152
    }

    public class AccessibilityNodeInfo : Java.Lang.Object
    {
        public const string ActionArgumentSetTextCharsequence = "ACTION_ARGUMENT_SET_TEXT_CHARSEQUENCE";
    }
}
