// Stand-in for AndroidX.Activity.Result.ActivityResultRegistry: the activity's registry of activity-result launchers,
// which registers one under a key at any point of the activity's life (the key names it to the system; the stand-in's
// launchers hand their result straight to their callback).
using Android.Content;
using AndroidX.Activity.Result.Contract;

namespace AndroidX.Activity.Result
{
    public class ActivityResultRegistry : Java.Lang.Object
    {
        private readonly Context _context;

        internal ActivityResultRegistry(Context context)
        {
            _context = context;
        }

        public ActivityResultLauncher Register(string key, ActivityResultContract contract, IActivityResultCallback callback) =>
            new ContractLauncher(_context, contract, callback);
    }
}
