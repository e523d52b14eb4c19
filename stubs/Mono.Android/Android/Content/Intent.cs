// Stand-in for Android.Content.Intent: a message naming an action, with extras (e.g. the Bluetooth device a
// discovery found, or the permissions a request names).
using System.Collections.Generic;

namespace Android.Content
{
    public class Intent : Java.Lang.Object
    {
        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public string Action { get; set; }

        /// <summary>The extras by name.</summary>
        internal Dictionary<string, object> Extras { get; } = new Dictionary<string, object>();

        public Java.Lang.Object GetParcelableExtra(string name) =>
            Extras.TryGetValue(name, out var value) ? value as Java.Lang.Object : null;
    }
}
