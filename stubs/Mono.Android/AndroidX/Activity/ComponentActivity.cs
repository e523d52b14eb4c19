// Stand-in for AndroidX.Activity.ComponentActivity: an activity that starts other screens for a result through
// activity-result launchers.
using AndroidX.Activity.Result;
using AndroidX.Activity.Result.Contract;

namespace AndroidX.Activity
{
    public class ComponentActivity : global::Android.App.Activity
    {
        private ActivityResultRegistry _activityResultRegistry;

        public ActivityResultRegistry ActivityResultRegistry => _activityResultRegistry ??= new ActivityResultRegistry(this);

        public ActivityResultLauncher RegisterForActivityResult(ActivityResultContract contract, IActivityResultCallback callback) =>
            new ContractLauncher(this, contract, callback);
    }
}
