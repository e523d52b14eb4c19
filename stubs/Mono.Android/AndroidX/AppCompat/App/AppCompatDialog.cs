// Stand-in for AndroidX.AppCompat.App.AppCompatDialog: a dialog with the app's compat theme (a plain dialog here).
using Android.Content;

namespace AndroidX.AppCompat.App
{
    public class AppCompatDialog : Android.App.Dialog
    {
        public AppCompatDialog(Context context) : base(context)
        {
        }

        public AppCompatDialog(Context context, int theme) : base(context, theme)
        {
        }
    }
}
