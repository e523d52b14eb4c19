// Stand-in for AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout: a view group whose content the user pulls
// down to refresh it. A pull raises Refresh (and shows the spinner); Refreshing shows or hides the spinner.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.SwipeRefreshLayout.Widget
{
    [Register("androidx/swiperefreshlayout/widget/SwipeRefreshLayout")]
    public class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context) : base(context)
        {
        }

        public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected SwipeRefreshLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual bool Refreshing { get; set; }

        public event EventHandler Refresh;

        /// <summary>A vertical scroll of the content is followed (its pull may refresh).</summary>
        public virtual bool OnStartNestedScroll(View child, View target, ScrollAxis nestedScrollAxes) =>
            Enabled && (nestedScrollAxes & ScrollAxis.Vertical) != 0;

        public virtual void OnNestedPreScroll(View target, int dx, int dy, int[] consumed)
        {
        }

        public virtual void OnNestedScroll(View target, int dxConsumed, int dyConsumed, int dxUnconsumed, int dyUnconsumed)
        {
        }

        /// <summary>The user pulls the content down: the spinner shows and Refresh is raised.</summary>
        public void Pull()
        {
            if (!Enabled) return;
            Refreshing = true;
            Refresh?.Invoke(this, EventArgs.Empty);
        }
    }
}
