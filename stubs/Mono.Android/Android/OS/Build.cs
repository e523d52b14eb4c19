// Stand-in for Android.OS.Build: the device's Android version. The stand-in device runs Android 12 (API 31, S).
namespace Android.OS
{
    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.S;
        }
    }

    public enum BuildVersionCodes
    {
        S = 31
    }
}
