// Stand-in for AndroidX.Activity.Result.Contract.ActivityResultContract and ActivityResultContracts: what an
// activity-for-result call takes (the intent to start) and gives (the result parsed from the answer).
using Android.Content;
using Java.Util;

namespace AndroidX.Activity.Result.Contract
{
    public abstract class ActivityResultContract : Java.Lang.Object
    {
        public abstract Intent CreateIntent(Context context, Java.Lang.Object input);

        public abstract Java.Lang.Object ParseResult(int resultCode, Intent intent);
    }

    public sealed class ActivityResultContracts
    {
        /// <summary>Asks for several permissions (input: the permission names); the result maps each name to a
        /// Java.Lang.Boolean, granted or not. A cancelled request gives an empty map.</summary>
        public sealed class RequestMultiplePermissions : ActivityResultContract
        {
            internal const string ActionRequestPermissions = "androidx.activity.result.contract.action.REQUEST_PERMISSIONS";
            internal const string ExtraPermissions = "androidx.activity.result.contract.extra.PERMISSIONS";
            internal const string ExtraPermissionGrantResults = "androidx.activity.result.contract.extra.PERMISSION_GRANT_RESULTS";

            public override Intent CreateIntent(Context context, Java.Lang.Object input)
            {
                var intent = new Intent(ActionRequestPermissions);
                intent.Extras[ExtraPermissions] = input?.Value as string[] ?? new string[0];
                return intent;
            }

            public override Java.Lang.Object ParseResult(int resultCode, Intent intent)
            {
                var map = new HashMap();
                if (resultCode != (int)global::Android.App.Result.Ok || intent == null) return map;
                var permissions = (string[])intent.Extras[ExtraPermissions];
                var grants = (int[])intent.Extras[ExtraPermissionGrantResults];
                for (var i = 0; i < permissions.Length; i++)
                    map.Put(permissions[i], new Java.Lang.Boolean(grants[i] == (int)Android.Content.PM.Permission.Granted));
                return map;
            }
        }
    }
}
