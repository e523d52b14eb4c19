/*
 * Reports whether this process is in the foreground or visible, by having ActivityManager fill in
 * the memory state of its own process and checking its importance.
 */
using Android.App;
using LanvoBex.Mobile.Core.Services;

namespace LanvoBex.Mobile.Droid.Services
{
    public class ApplicationStateService : IApplicationStateService
    {
        public bool IsApplicationActive()
        {
            ActivityManager.RunningAppProcessInfo info = new ActivityManager.RunningAppProcessInfo();
            ActivityManager.GetMyMemoryState(info);
            return info.Importance == Importance.Foreground || info.Importance == Importance.Visible;
        }
    }
}
