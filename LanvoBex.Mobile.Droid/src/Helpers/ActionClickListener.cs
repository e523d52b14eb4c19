/*
 * Adapts a .NET Action to Android's click listener interface. Deriving from Java.Lang.Object lets
 * Java hold the listener, and a null action ignores clicks.
 */
using Android.OS;
using Android.Views;
using System;

namespace LanvoBex.Mobile.Droid.Helpers
{
    public class ActionClickListener : Java.Lang.Object, View.IOnClickListener
    {
        private Action<View> _action;

        public ActionClickListener(Action<View> action)
        {
            _action = action;
        }

        public void OnClick(View v)
        {
            _action?.Invoke(v);
        }
    }
}
