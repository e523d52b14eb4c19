using Android.Content;
using Android.OS;

namespace LanvoBex.Mobile.Droid.Services
{
    /// <summary>
    /// The install step of an update (UpdateService adds it without a view, under its tag): it hands the
    /// downloaded APK to the system's package installer, once it is created and again for each later install.
    /// </summary>
    public class MyFragment : AndroidX.Fragment.App.Fragment
    {
        private string _apk;

        public MyFragment()
        {
        }

        public MyFragment(string apk)
        {
            _apk = apk;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // A fragment the system recreates has no APK until UpdateService hands one in.
            if (_apk != null)
                InstallAPK(_apk);
        }

        public void InstallAPK(string apk)
        {
            _apk = apk;
            var intent = new Intent(Intent.ActionView);
            intent.SetDataAndType(Android.Net.Uri.FromFile(new Java.IO.File(apk)), "application/vnd.android.package-archive");
            intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.GrantReadUriPermission);
            RequireContext().StartActivity(intent);
        }
    }
}
