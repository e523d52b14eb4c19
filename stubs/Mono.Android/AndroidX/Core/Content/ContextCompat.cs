// Stand-in for AndroidX.Core.Content.ContextCompat: asks a context whether the app holds a permission.
using Android.Content;

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        public static int CheckSelfPermission(Context context, string permission) => (int)context.CheckSelfPermission(permission);
    }
}
