/*
 * Platform update helpers: reports the app's external files directory for downloads and hands APK
 * installation to a MyFragment attached to MainActivity under a fixed tag. Opening an app store is
 * not supported.
 */
using Android.App;
using LanvoBex.Mobile.Core.Services;
using System;

namespace LanvoBex.Mobile.Droid.Services
{
    public class UpdateService : IUpdateService
    {
        private const string INSTALL_TAG = "Install_Fragment_Tag";

        public bool GoToAppStore(string openUrl)
        {
            throw new NotSupportedException();
        }

        public string DowloadDir => Application.Context.GetExternalFilesDir(null).Path;

        public void InstallAPK(string apk)
        {
            // An already attached fragment is reused for the new APK instead of adding a second
            // one.
            var fragment = MainActivity.Instance.SupportFragmentManager.FindFragmentByTag(INSTALL_TAG) as MyFragment;
            if (fragment != null)
            {
                fragment.InstallAPK(apk);
            }
            else
            {
                var f = new MyFragment(apk);
                // CommitAllowingStateLoss lets the add go through even after the activity has
                // saved its state.
                MainActivity.Instance.SupportFragmentManager.BeginTransaction().Add(f, INSTALL_TAG).CommitAllowingStateLoss();
            }
        }
    }
}
