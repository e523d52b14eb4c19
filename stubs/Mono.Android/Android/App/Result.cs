// Stand-in for Android.App.Result: the result code an activity started for a result hands back (values as Android's).
namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        Ok = -1
    }
}
