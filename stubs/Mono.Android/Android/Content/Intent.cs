// Stand-in for Android.Content.Intent: a message naming an action, with data (an address), a type, flags and
// extras (e.g. the Bluetooth device a discovery found, or the permissions a request names).
using System;
using System.Collections.Generic;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 0x00000001,
        ClearTop = 0x04000000,
        NewTask = 0x10000000
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionView = "android.intent.action.VIEW";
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

        public Intent SetDataAndType(Android.Net.Uri data, string type)
        {
            Data = data;
            Type = type;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent PutExtra(string name, string[] value)
        {
            Extras[name] = value;
            return this;
        }

        /// <summary>The screen that would handle this intent, or null when none does.</summary>
        public ComponentName ResolveActivity(Android.Content.PM.PackageManager pm) => Android.App.SystemActivities.Resolve(this);

        /// <summary>The extras by name.</summary>
        public Android.OS.Bundle Extras { get; } = new Android.OS.Bundle();

        public string GetStringExtra(string name) => Extras.GetString(name);

        public int GetIntExtra(string name, int defaultValue) => Extras.ContainsKey(name) ? Extras.GetInt(name) : defaultValue;

        /// <summary>The activity the intent names explicitly (package and class), if it does.</summary>
        public ComponentName Component { get; private set; }

        public Intent SetClassName(string packageName, string className)
        {
            Component = new ComponentName(packageName, className);
            return this;
        }

        public Java.Lang.Object GetParcelableExtra(string name) => Extras[name] as Java.Lang.Object;

        public Intent PutExtra(string name, string value)
        {
            Extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, int value)
        {
            Extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, Android.OS.IParcelable value)
        {
            Extras[name] = value;
            return this;
        }

        public Intent PutExtras(Android.OS.Bundle extras)
        {
            Extras.PutAll(extras);
            return this;
        }
    }
}
