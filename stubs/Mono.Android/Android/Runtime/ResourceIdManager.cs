// Stand-in for Android.Runtime.ResourceIdManager: on Android it rewrites a library's resource ids to the app's
// final ones. The stand-in device builds no resource table, so the ids the libraries carry are the final ones.
namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
