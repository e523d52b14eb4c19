using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using Android.OS;
using Android.Views.Accessibility;
using Com.Miterel.Library;
using LanvoBex.Mobile.Core.LocalAuthentication.PatternLock;
using LanvoBex.Mobile.Core.ViewModels.Security;
using LanvoBex.Mobile.Droid.Renderers;
using Xamarin.Forms;
using Xunit;
using Environment = System.Environment;

namespace LanvoBex.Mobile.Droid.Tests
{
    /// <summary>
    /// Job 2, the pattern lock: patterns drawn on the lock's native view (the renderer the app
    /// exports for it, wired to the view models as the setup and unlock pages wire it): a pattern
    /// drawn twice alike is set; the unlock takes that pattern and refuses another.
    /// </summary>
    [Collection("Device")]
    public sealed class LockTests
    {
        [Fact]
        public void PatternSetUnlocksAndAnotherIsRefused()
        {
            Environment.SetEnvironmentVariable("LANVOBEX_APPDATA", Path.Combine(Path.GetTempPath(), "lanvobex-lock-" + Guid.NewGuid().ToString("N")));
            MainLooper.Run(() =>
            {
                // Xamarin.Forms started as the app's activity starts it (with the renderers the app exports).
                Xamarin.Forms.Forms.Init(new MainActivity(), null);

                var setup = new SetupPatternLockViewModel();
                var saved = false;
                setup.SetupSucceed = () => { saved = true; return Task.CompletedTask; };
                var setupLock = Show(setup, nameof(setup.IsVerifyError), setup.DrawingCommand, setup.DrawingCompleteCommand);
                Draw(setupLock, "1235");
                Draw(setupLock, "1235");
                Assert.True(saved);

                var unlock = new LoginWithPatternLockViewModel();
                var unlockLock = Show(unlock, nameof(unlock.IsVerifyError), unlock.PatternDrawingCommand, unlock.PatternCompleteCommand);
                Draw(unlockLock, "1236");
                Assert.True(unlock.IsVerifyError);
                Assert.Equal("手势密码错误，还有5次重试机会", unlock.PreviewText);
                Draw(unlockLock, "1235");
                Assert.False(unlock.IsVerifyError);
            });
        }

        /// <summary>The lock as a page shows it: the native lock view of the renderer the app exports for it, laid out,
        /// its drawing going to the view model.</summary>
        private static GestureLockView Show(object viewModel, string isError, ICommand drawing, ICommand completed)
        {
            var view = new PatternLockView { Config = new PatternLockConfig(), BindingContext = viewModel };
            view.SetBinding(PatternLockView.IsErrorProperty, isError);
            view.DrawingChanged += (sender, e) => drawing.Execute(e.Data);
            view.DrawingCompleted += (sender, e) => completed.Execute(null);
            var renderer = (PatternLockViewRenderer)Xamarin.Forms.Platform.Android.Platform.CreateRendererWithContext(view, null);
            view.Layout(new Rectangle(0, 0, 360, 260));
            return renderer.Control.FindViewById<GestureLockView>(Resource.Id.lock_view);
        }

        /// <summary>The points (1-9) traced on the lock, as the text screen hands them to it.</summary>
        private static void Draw(GestureLockView lockView, string points)
        {
            var arguments = new Bundle();
            arguments.PutCharSequence(AccessibilityNodeInfo.ActionArgumentSetTextCharsequence, new Java.Lang.String(points));
            Assert.True(lockView.PerformAccessibilityAction(Android.Views.Accessibility.Action.SetText, arguments));
        }
    }
}
