// Stand-in for Android.App.ActivityManager: the system's view of the app's process: how important it is (in the
// foreground while one of its activities is resumed, else in the background) and its error state (a process in
// error is one the system has reported as not responding; the stand-in reports none).
using System.Collections.Generic;

namespace Android.App
{
    public enum Importance
    {
        Foreground = 100,
        ForegroundService = 125,
        Visible = 200,
        Perceptible = 230,
        Service = 300,
        Cached = 400,
        Background = 400,
        Gone = 1000
    }

    public enum ProcessError
    {
        NoError = 0,
        CrashedState = 1,
        AnrState = 2
    }

    public class ActivityManager : Java.Lang.Object
    {
        internal static ActivityManager Instance { get; } = new ActivityManager();

        private static int _resumed;

        /// <summary>An activity of the app resumes (or pauses).</summary>
        internal static void Resumed(bool resumed) => System.Threading.Interlocked.Add(ref _resumed, resumed ? 1 : -1);

        public static void GetMyMemoryState(RunningAppProcessInfo outState)
        {
            outState.Pid = Android.OS.Process.MyPid();
            outState.Importance = _resumed > 0 ? Importance.Foreground : Importance.Cached;
        }

        /// <summary>The app's processes in an error state: none.</summary>
        public IList<ProcessErrorStateInfo> ProcessesInErrorState => null;

        public class RunningAppProcessInfo : Java.Lang.Object
        {
            public int Pid { get; set; }

            public Importance Importance { get; set; }
        }

        public class ProcessErrorStateInfo : Java.Lang.Object
        {
            public int Pid { get; set; }

            public ProcessError Condition { get; set; }
        }
    }
}
