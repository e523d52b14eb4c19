// Stand-in for the Shell renderers of Xamarin.Forms.Platform.Android: the renderer of a Shell (a view group that holds
// its parts; the context its section renderers and bottom-bar appearance trackers are made in), a section's renderer
// and the bottom navigation bar's appearance tracker. The text screen prints the Shell itself.
using Android.Content;
using AViewGroup = Android.Views.ViewGroup;

namespace Xamarin.Forms.Platform.Android
{
    public interface IShellContext
    {
        Context AndroidContext { get; }

        Shell Shell { get; }
    }

    public interface IShellBottomNavViewAppearanceTracker
    {
    }

    public class ShellRenderer : IVisualElementRenderer, IShellContext
    {
        public ShellRenderer(Context context)
        {
            AndroidContext = context;
            ViewGroup = new global::Android.Widget.FrameLayout(context);
        }

        public Context AndroidContext { get; }

        public Shell Shell { get; private set; }

        public VisualElement Element => Shell;

        /// <summary>The view group that holds the Shell's parts.</summary>
        protected AViewGroup ViewGroup { get; }

        public void SetElement(VisualElement element)
        {
            Shell = (Shell)element;
            OnElementSet(Shell);
        }

        protected virtual void OnElementSet(Shell shell)
        {
        }

        protected virtual IShellBottomNavViewAppearanceTracker CreateBottomNavViewAppearanceTracker(ShellItem shellItem) =>
            new ShellBottomNavViewAppearanceTracker(this, shellItem);
    }

    public class ShellBottomNavViewAppearanceTracker : IShellBottomNavViewAppearanceTracker
    {
        public ShellBottomNavViewAppearanceTracker(IShellContext shellContext, ShellItem shellItem)
        {
            ShellContext = shellContext;
            ShellItem = shellItem;
        }

        protected IShellContext ShellContext { get; }

        protected ShellItem ShellItem { get; }
    }

    public class ShellSectionRenderer : AndroidX.Fragment.App.Fragment
    {
        public ShellSectionRenderer(IShellContext shellContext)
        {
            ShellContext = shellContext;
        }

        protected IShellContext ShellContext { get; }

        public ShellSection ShellSection { get; set; }
    }
}
