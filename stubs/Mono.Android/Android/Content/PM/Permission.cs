// Stand-in for Android.Content.PM.Permission: whether a permission is granted to the app (values as Android's).
namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }
}
