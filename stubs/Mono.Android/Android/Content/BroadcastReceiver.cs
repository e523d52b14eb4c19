// Stand-in for Android.Content.BroadcastReceiver: hears the broadcasts that match the filter it was registered with.
namespace Android.Content
{
    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }
}
