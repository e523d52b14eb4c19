// Stand-in for Android.Content.ActivityNotFoundException: no screen handles an intent.
namespace Android.Content
{
    public class ActivityNotFoundException : System.InvalidOperationException
    {
        public ActivityNotFoundException(string message) : base(message)
        {
        }
    }
}
