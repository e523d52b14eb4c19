// Stand-in for Android.Views.Window and WindowManagerLayoutParams: the window of an activity or dialog: its
// attributes (size, cutout mode), its decor view (which holds the content view) and its bar colours.
using Android.Content;
using Android.Graphics;

namespace Android.Views
{
    public enum LayoutInDisplayCutoutMode
    {
        Default = 0,
        ShortEdges = 1,
        Never = 2,
        Always = 3
    }

    public partial class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent)
        {
        }

        public LayoutInDisplayCutoutMode LayoutInDisplayCutoutMode { get; set; }

        public GravityFlags Gravity { get; set; }
    }

    public partial class Window : Java.Lang.Object
    {
        public Window(Context context)
        {
            Context = context;
            DecorView = new Android.Widget.FrameLayout(context);
        }

        public Context Context { get; }

        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();

        /// <summary>The window's top view: it holds the content view.</summary>
        public View DecorView { get; }

        /// <summary>The view in this window that has the focus, or null.</summary>
        public View CurrentFocus => FindFocused(DecorView);

        private static View FindFocused(View view)
        {
            if (view == null || view.IsFocused) return view;
            for (var i = 0; view is ViewGroup group && i < group.ChildCount; i++)
            {
                var found = FindFocused(group.GetChildAt(i));
                if (found != null) return found;
            }
            return null;
        }

        public Color NavigationBarColor { get; private set; }

        public Color StatusBarColor { get; private set; }

        public void SetContentView(View view)
        {
            var decor = (ViewGroup)DecorView;
            decor.RemoveAllViews();
            if (view != null) decor.AddView(view);
        }

        public void SetNavigationBarColor(Color color) => NavigationBarColor = color;

        public void SetStatusBarColor(Color color) => StatusBarColor = color;
    }
}
