/*
 * Android list view renderer that, on Lollipop and later, wraps the list in a
 * NestedSwipeRefreshLayout and turns on nested scrolling for the list. Once the refresh layout
 * intercepts a move gesture, it asks its parent not to intercept. It also passes its children's
 * disallow-intercept requests straight up to its own parent. Together these keep the gesture with
 * the list and the refresh layout instead of letting an outer container take it. Older versions
 * use the stock refresh layout and list.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Xamarin.Forms.Platform.Android;
using Nullable = System.Nullable;

#nullable enable

namespace LanvoBex.Mobile.Droid.Renderers
{
    public class CanScrollUpListViewRenderer : ListViewRenderer
    {
        public CanScrollUpListViewRenderer(Context context) : base(context) { }
        #region Other Method

        protected override SwipeRefreshLayout CreateNativePullToRefresh(Context context)
        {
            // Below Lollipop the base refresh layout is used unchanged.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                return new NestedSwipeRefreshLayout(context);
            }

            return base.CreateNativePullToRefresh(context);
        }

        protected override ListView CreateNativeControl()
        {
            var listView = base.CreateNativeControl();

            //Enables scrolling in Listview;
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                listView.NestedScrollingEnabled = true;
            }

            return listView;
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
        }

        #endregion
    }

    internal class NestedSwipeRefreshLayout : SwipeRefreshLayout
    {
        public NestedSwipeRefreshLayout(Context context) : base(context) { }

        #region Other Side

        public override bool OnInterceptTouchEvent(MotionEvent? ev)
        {
            var intercepted = base.OnInterceptTouchEvent(ev);
            // Only a Move event that this layout decided to intercept triggers the request, and ev
            // is assumed non-null here.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop && ev!.Action == MotionEventActions.Move && intercepted)
            {
                Parent?.RequestDisallowInterceptTouchEvent(true);
            }
            return intercepted;
        }

        public override bool OnTouchEvent(MotionEvent? e)
        {
            var intercepted = base.OnTouchEvent(e);
            // The same rule as for interception, applied to touch events this layout has already
            // handled.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop && e!.Action == MotionEventActions.Move && intercepted)
            {
                Parent?.RequestDisallowInterceptTouchEvent(true);
            }
            return intercepted;
        }

        public override bool OnStartNestedScroll(View? child, View? target, 
                                              [GeneratedEnum] ScrollAxis nestedScrollAxes)
        {
            return base.OnStartNestedScroll(child, target, nestedScrollAxes);
        }

        public override void OnNestedPreScroll(View? target, int dx, int dy, int[]? consumed)
        {
            base.OnNestedPreScroll(target, dx, dy, consumed);
        }

        public override void OnNestedScroll(View? target, int dxConsumed, int dyConsumed, int dxUnconsumed, int dyUnconsumed)
        {
            base.OnNestedScroll(target, dxConsumed, dyConsumed, dxUnconsumed, dyUnconsumed);
        }

        public override void RequestDisallowInterceptTouchEvent(bool disallowIntercept)
        {
            // On Lollipop and later the request skips this layout's own handling and goes straight
            // to the parent, so this layout can still intercept while the outer views cannot.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                Parent?.RequestDisallowInterceptTouchEvent(disallowIntercept);
            }
            else
            {
                base.RequestDisallowInterceptTouchEvent(disallowIntercept);
            }
        }

        #endregion
    }
}
