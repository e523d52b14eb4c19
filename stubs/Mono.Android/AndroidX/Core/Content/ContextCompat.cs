// Stand-in for AndroidX.Core.Content.ContextCompat: asks a context whether the app holds a permission; gives the
// main thread's executor.
using Android.Content;

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        public static int CheckSelfPermission(Context context, string permission) => (int)context.CheckSelfPermission(permission);

        /// <summary>A drawable of the app's resources (see Android.Graphics.Drawables.ResourceDrawable).</summary>
        public static Android.Graphics.Drawables.Drawable GetDrawable(Context context, int id) => new Android.Graphics.Drawables.ResourceDrawable(id);

        /// <summary>An executor that runs its work on the main thread.</summary>
        public static Java.Util.Concurrent.IExecutor GetMainExecutor(Context context) => new MainThreadExecutor();

        private sealed class MainThreadExecutor : Java.Lang.Object, Java.Util.Concurrent.IExecutor
        {
            private readonly Android.OS.Handler _handler = new Android.OS.Handler(Android.OS.Looper.MainLooper);

            public void Execute(Java.Lang.IRunnable command) => _handler.Post(command.Run);
        }
    }
}
