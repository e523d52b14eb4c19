// Stand-in for Android.Content.IntentFilter: the actions a broadcast receiver wants to hear.
using System.Collections.Generic;

namespace Android.Content
{
    public class IntentFilter : Java.Lang.Object
    {
        private readonly List<string> _actions = new List<string>();

        public IntentFilter(string action)
        {
            _actions.Add(action);
        }

        internal bool Matches(Intent intent) => intent?.Action != null && _actions.Contains(intent.Action);
    }
}
