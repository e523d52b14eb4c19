using System.Linq;
using Android.App;
using AndroidX.Fragment.App;
using LanvoBex.Mobile.Core.Controls.Scan;
using LanvoBex.Mobile.Droid.Renderers.ScanCode;
using Xunit;

namespace LanvoBex.Mobile.Droid.Tests
{
    /// <summary>
    /// Job 18, scanning: the scan view's renderer opens the scanner (the scan library's camera
    /// fragment in its dialog); a code the camera reads reaches the view's OnResult, and
    /// cancelling the scanner reports no code.
    /// </summary>
    [Collection("Device")]
    public sealed class CameraTests
    {
        [Theory]
        [InlineData("6901234567892", "6901234567892")]
        [InlineData(null, null)]
        public void ScanAnswerReachesTheScanView(string code, string expected)
        {
            var activity = new FragmentActivity();
            var view = new ScanCodeView();
            var results = new System.Collections.Generic.List<string>();
            view.OnResult += (sender, result) => results.Add(result);

            var renderer = new ScanCodeRenderer(activity);
            renderer.SetElement(view);

            var scanner = AlertDialog.Showing.Last(d => d.Title == "[scanner]");
            if (code != null)
            {
                scanner.Text = code;
                scanner.ClickPositive();
            }
            else
            {
                scanner.ClickNegative();
            }

            Assert.Equal(new[] { expected }, results);
            // The scanner's dialog fragment is gone once it has reported.
            Assert.DoesNotContain(activity.SupportFragmentManager.Fragments, f => f is DialogFragment);
        }
    }
}
