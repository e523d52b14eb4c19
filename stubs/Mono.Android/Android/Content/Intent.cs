// Stand-in for Android.Content.Intent: a message naming an action, with data (an address), a type, flags and
// extras (e.g. the Bluetooth device a discovery found, or the permissions a request names).
using System;
using System.Collections.Generic;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 0x04000000,
        NewTask = 0x10000000
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ExtraMimeTypes = "android.intent.extra.MIME_TYPES";

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; set; }

        public string Type { get; private set; }

        public ActivityFlags Flags { get; private set; }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent PutExtra(string name, Java.Lang.ICharSequence[] value)
        {
            Extras[name] = value;
            return this;
        }

        /// <summary>The screen that would handle this intent, or null when none does.</summary>
        public ComponentName ResolveActivity(Android.Content.PM.PackageManager pm) => Android.App.SystemActivities.Resolve(this);

        /// <summary>The extras by name.</summary>
        internal Dictionary<string, object> Extras { get; } = new Dictionary<string, object>();

        public Java.Lang.Object GetParcelableExtra(string name) =>
            Extras.TryGetValue(name, out var value) ? value as Java.Lang.Object : null;
    }
}
