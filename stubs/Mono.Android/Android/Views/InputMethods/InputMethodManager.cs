// Stand-in for Android.Views.InputMethods.InputMethodManager: the device's soft keyboard. The text screen types into
// fields itself; showing or hiding the keyboard is printed ([keyboard]) and kept.
using System;
using Android.Content;

namespace Android.Views.InputMethods
{
    [Flags]
    public enum ShowFlags
    {
        None = 0,
        Implicit = 1,
        Forced = 2
    }

    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2
    }

    public sealed class InputMethodManager : Java.Lang.Object
    {
        internal static InputMethodManager Instance { get; } = new InputMethodManager();

        public static InputMethodManager FromContext(Context context) => Instance;

        /// <summary>Whether the keyboard is up (taking text).</summary>
        public bool IsAcceptingText { get; private set; }

        public void ShowSoftInputFromInputMethod(Android.OS.IBinder token, ShowFlags flags)
        {
            IsAcceptingText = true;
            Console.WriteLine("[keyboard] shown");
        }

        public bool ShowSoftInput(View view, ShowFlags flags)
        {
            ShowSoftInputFromInputMethod(view?.WindowToken, flags);
            return true;
        }

        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags)
        {
            var wasShown = IsAcceptingText;
            IsAcceptingText = false;
            if (wasShown) Console.WriteLine("[keyboard] hidden");
            return wasShown;
        }
    }
}
