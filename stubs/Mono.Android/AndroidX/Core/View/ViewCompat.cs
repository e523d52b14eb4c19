// Stand-in for AndroidX.Core.View.ViewCompat: view helpers across Android versions; here the accessibility label
// link of a view (the id of the view it labels), kept on the view.
namespace AndroidX.Core.View
{
    public static class ViewCompat
    {
        public static int GetLabelFor(Android.Views.View view) => view.LabelFor;

        public static void SetLabelFor(Android.Views.View view, int labeledId) => view.LabelFor = labeledId;

        /// <summary>The view's listener of the window insets (one a view; null removes it).</summary>
        public static void SetOnApplyWindowInsetsListener(Android.Views.View view, IOnApplyWindowInsetsListener listener) =>
            view.ApplyWindowInsetsListener = listener;

        /// <summary>The device hands the view new insets (e.g. the keyboard came up): its listener gets them.</summary>
        public static WindowInsetsCompat DispatchApplyWindowInsets(Android.Views.View view, WindowInsetsCompat insets) =>
            view.ApplyWindowInsetsListener?.OnApplyWindowInsets(view, insets) ?? insets;
    }
}
