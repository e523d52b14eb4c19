// Stand-in for AndroidX.Activity.Result.ActivityResultLauncher and IActivityResultCallback: starts what a contract
// asks for (a system screen, or the permission prompt for a permission request) and hands the parsed result to the
// callback on the main thread.
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Activity.Result.Contract;

namespace AndroidX.Activity.Result
{
    public interface IActivityResultCallback
    {
        void OnActivityResult(Java.Lang.Object result);
    }

    public abstract class ActivityResultLauncher : Java.Lang.Object
    {
        public abstract void Launch(Java.Lang.Object input);
    }

    internal sealed class ContractLauncher : ActivityResultLauncher
    {
        private readonly Context _context;
        private readonly ActivityResultContract _contract;
        private readonly IActivityResultCallback _callback;

        internal ContractLauncher(Context context, ActivityResultContract contract, IActivityResultCallback callback)
        {
            _context = context;
            _contract = contract;
            _callback = callback;
        }

        public override void Launch(Java.Lang.Object input)
        {
            var intent = _contract.CreateIntent(_context, input);
            if (intent.Action == ActivityResultContracts.RequestMultiplePermissions.ActionRequestPermissions)
            {
                var permissions = (string[])intent.Extras[ActivityResultContracts.RequestMultiplePermissions.ExtraPermissions];
                SystemActivities.RequestPermissions(permissions, grants =>
                {
                    var data = new Intent();
                    data.Extras[ActivityResultContracts.RequestMultiplePermissions.ExtraPermissions] = permissions;
                    data.Extras[ActivityResultContracts.RequestMultiplePermissions.ExtraPermissionGrantResults] = grants;
                    Deliver(global::Android.App.Result.Ok, data);
                });
            }
            else
            {
                SystemActivities.StartActivityForResult(intent, Deliver);
            }
        }

        private void Deliver(global::Android.App.Result resultCode, Intent data)
        {
            void Call() => _callback.OnActivityResult(_contract.ParseResult((int)resultCode, data));
            if (Looper.MainLooper != null) new Handler(Looper.MainLooper).Post(Call);
            else Call();
        }
    }
}
