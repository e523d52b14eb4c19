/*
 * Divider decoration that gives every row the usual divider offsets except the load-more footer of
 * an AdapterWapper, which gets no offsets.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using System;
using static AndroidX.RecyclerView.Widget.RecyclerView;

namespace LanvoBex.Mobile.Droid.Control
{
    /// <summary>
    /// 加载更多修饰器
    /// </summary>
    public class LoadMoreDecoration : DividerItemDecoration
    {
        protected LoadMoreDecoration(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public LoadMoreDecoration(Context context, int orientation) : base(context, orientation)
        {
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, State state)
        {
            //在确定Item间隔时，跳过"加载更多"的ItemType
            if (parent.GetAdapter() is AdapterWapper adapter && adapter.IsLoadMoreEnabled)
            {
                // The view's layout position is mapped back to the adapter's view type to tell the
                // footer apart from data rows.
                var childIndex = parent.GetChildLayoutPosition(view);
                var itemType = adapter.GetItemViewType(childIndex);
                if (itemType == AdapterWapper.ITEM_TYPE_LOAD_MORE)
                {
                    // Returns without setting any offsets, so no divider space is added under the
                    // footer.
                    return;
                }
            }

            base.GetItemOffsets(outRect, view, parent, state);
        }
    }
}
