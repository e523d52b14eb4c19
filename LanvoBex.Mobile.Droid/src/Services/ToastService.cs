/*
 * Shows a short Android toast whose whole text is rendered at 12 density-independent pixels.
 */
using LanvoBex.Mobile.Core.Services;
using Android.App;
using Android.Text;
using Android.Text.Style;
using Android.Widget;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Droid.Services
{
    public class ToastService : IToastService
    {
        public async Task ShowToastAsync(string message, int duration = 1000)
        {
            SpannableStringBuilder ssb = new SpannableStringBuilder(message);
            // The true argument makes 12 a dip value; the span covers index 0 to the end of the
            // message.
            ssb.SetSpan(new AbsoluteSizeSpan(12, true), 0, message.Length, 0);
            var toast = Toast.MakeText(Application.Context, ssb, ToastLength.Short);
            toast?.Show();
        }
    }
}
