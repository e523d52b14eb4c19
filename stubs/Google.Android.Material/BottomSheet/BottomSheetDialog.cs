// Stand-in for Google.Android.Material.BottomSheet.BottomSheetDialog: a dialog that slides up from the bottom of the
// screen with its content (a plain dialog on the stand-in device's screen); the back key or a touch outside cancels it.
using Android.Content;

namespace Google.Android.Material.BottomSheet
{
    public class BottomSheetDialog : AndroidX.AppCompat.App.AppCompatDialog
    {
        public BottomSheetDialog(Context context) : base(context)
        {
        }

        public BottomSheetDialog(Context context, int theme) : base(context, theme)
        {
        }
    }
}
