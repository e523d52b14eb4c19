// Stand-in for Android.OS.Build: the device and its Android version. The stand-in device runs Android 12 (API 31, S).
namespace Android.OS
{
    public static class Build
    {
        public static string Brand => "standin";

        public static string Manufacturer => "Stand-in";

        public static string Model => "Text Screen Phone";

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.S;

            public static string Release => "12";
        }
    }

    public enum BuildVersionCodes
    {
        Lollipop = 21,
        N = 24,
        P = 28,
        Q = 29,
        S = 31
    }
}
