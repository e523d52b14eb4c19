// Stand-in for Android.Hardware.SensorDelay: how often a sensor reports.
namespace Android.Hardware
{
    public enum SensorDelay
    {
        Fastest = 0,
        Game = 1,
        Ui = 2,
        Normal = 3
    }
}
