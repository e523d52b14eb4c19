// Stand-in for Android.Views.WindowInsets, AndroidX.Core.View.WindowInsetsCompat, IOnApplyWindowInsetsListener and
// AndroidX.Core.Graphics.Insets: the parts of a window that system bars and the keyboard (IME) cover, by type, as
// the device hands them to the view that listens for them.
using System.Collections.Generic;

namespace Android.Views
{
    public sealed class WindowInsets : Java.Lang.Object
    {
        internal WindowInsets(Dictionary<int, AndroidX.Core.Graphics.Insets> insets) => Insets = insets;

        internal Dictionary<int, AndroidX.Core.Graphics.Insets> Insets { get; }
    }
}

namespace AndroidX.Core.Graphics
{
    public sealed class Insets : Java.Lang.Object
    {
        public static readonly Insets None = new Insets(0, 0, 0, 0);

        private Insets(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public static Insets Of(int left, int top, int right, int bottom) => new Insets(left, top, right, bottom);

        public int Left { get; }

        public int Top { get; }

        public int Right { get; }

        public int Bottom { get; }
    }
}

namespace AndroidX.Core.View
{
    public interface IOnApplyWindowInsetsListener
    {
        WindowInsetsCompat OnApplyWindowInsets(Android.Views.View v, WindowInsetsCompat insets);
    }

    public sealed class WindowInsetsCompat : Java.Lang.Object
    {
        private readonly Dictionary<int, AndroidX.Core.Graphics.Insets> _insets;

        private WindowInsetsCompat(Dictionary<int, AndroidX.Core.Graphics.Insets> insets) => _insets = insets;

        public static class Type
        {
            public static int StatusBars() => 1;

            public static int NavigationBars() => 2;

            public static int Ime() => 8;

            public static int SystemBars() => StatusBars() | NavigationBars();
        }

        /// <summary>Insets of a type: the keyboard's when it is up (height in pixels at the bottom).</summary>
        public static WindowInsetsCompat Of(int type, AndroidX.Core.Graphics.Insets insets) =>
            new WindowInsetsCompat(new Dictionary<int, AndroidX.Core.Graphics.Insets> { [type] = insets });

        public AndroidX.Core.Graphics.Insets GetInsets(int typeMask)
        {
            int left = 0, top = 0, right = 0, bottom = 0;
            foreach (var pair in _insets)
            {
                if ((pair.Key & typeMask) == 0) continue;
                left = System.Math.Max(left, pair.Value.Left);
                top = System.Math.Max(top, pair.Value.Top);
                right = System.Math.Max(right, pair.Value.Right);
                bottom = System.Math.Max(bottom, pair.Value.Bottom);
            }
            return AndroidX.Core.Graphics.Insets.Of(left, top, right, bottom);
        }

        public Android.Views.WindowInsets ToWindowInsets() => new Android.Views.WindowInsets(_insets);

        public static WindowInsetsCompat ToWindowInsetsCompat(Android.Views.WindowInsets insets) => new WindowInsetsCompat(insets.Insets);
    }
}
