// Stand-in for Android.Views.IWindowManager, Display, the window types and flags, and the window-layout parameters
// of a floating window: the window manager of the device's screen adds, moves and removes windows (kept in a list;
// the text screen shows the activity's window), and tells the screen's size.
using System.Collections.Generic;
using Android.Util;

namespace Android.Views
{
    public enum WindowManagerTypes
    {
        BaseApplication = 1,
        Application = 2,
        ApplicationOverlay = 2038
    }

    [System.Flags]
    public enum WindowManagerFlags
    {
        None = 0,
        NotFocusable = 0x8,
        NotTouchable = 0x10,
        KeepScreenOn = 0x80,
        LayoutInScreen = 0x100,
        Fullscreen = 0x400,
        Secure = 0x2000,
        TranslucentStatus = 0x4000000,
        TranslucentNavigation = 0x8000000,
        DrawsSystemBarBackgrounds = unchecked((int)0x80000000)
    }

    public partial class WindowManagerLayoutParams
    {
        public WindowManagerLayoutParams(int w, int h, WindowManagerTypes type, WindowManagerFlags flags, Android.Graphics.Format format) : base(w, h)
        {
            Type = type;
            Flags = flags;
            Format = format;
        }

        public WindowManagerTypes Type { get; set; }

        public WindowManagerFlags Flags { get; set; }

        public Android.Graphics.Format Format { get; set; }

        public int X { get; set; }

        public int Y { get; set; }
    }

    public partial class Window
    {
        public void AddFlags(WindowManagerFlags flags) => Attributes.Flags |= flags;

        public void ClearFlags(WindowManagerFlags flags) => Attributes.Flags &= ~flags;
    }

    /// <summary>The device's screen.</summary>
    public class Display : Java.Lang.Object
    {
        /// <summary>How the screen is turned from its natural orientation (the stand-in phone stays upright).</summary>
        public SurfaceOrientation Rotation => SurfaceOrientation.Rotation0;

        public void GetMetrics(DisplayMetrics outMetrics)
        {
            var metrics = Android.Content.Res.Resources.System.DisplayMetrics;
            outMetrics.WidthPixels = metrics.WidthPixels;
            outMetrics.HeightPixels = metrics.HeightPixels;
            outMetrics.Density = metrics.Density;
        }
    }

    public interface IViewManager
    {
        void AddView(View view, ViewGroup.LayoutParams @params);

        void UpdateViewLayout(View view, ViewGroup.LayoutParams @params);

        void RemoveView(View view);
    }

    public interface IWindowManager : IViewManager, Android.Runtime.IJavaObject
    {
        Display DefaultDisplay { get; }
    }

    /// <summary>The device's window manager: the windows added over the screen, each with its layout.</summary>
    internal sealed class WindowManager : Java.Lang.Object, IWindowManager
    {
        internal static WindowManager Instance { get; } = new WindowManager();

        private readonly List<View> _windows = new List<View>();

        public Display DefaultDisplay { get; } = new Display();

        public void AddView(View view, ViewGroup.LayoutParams @params)
        {
            view.LayoutParameters = @params;
            lock (_windows) _windows.Add(view);
        }

        public void UpdateViewLayout(View view, ViewGroup.LayoutParams @params)
        {
            lock (_windows)
                if (!_windows.Contains(view)) throw new System.ArgumentException("View not attached to window manager");
            view.LayoutParameters = @params;
        }

        public void RemoveView(View view)
        {
            lock (_windows) _windows.Remove(view);
        }
    }
}

namespace Android.Graphics
{
    /// <summary>Pixel formats of a window.</summary>
    public enum Format
    {
        Unknown = 0,
        Opaque = -1,
        Transparent = -2,
        Translucent = -3
    }
}
