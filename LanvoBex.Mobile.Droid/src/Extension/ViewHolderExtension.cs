/*
 * Looks up child views of a RecyclerView item by resource id and memoizes them in a SparseArray
 * keyed by id, so FindViewById runs once per id per item view. The plain ViewHolder variant keeps
 * that cache in the item view's tag. The CommonViewHolder variant uses the holder's own Views
 * collection.
 */
using Android.Util;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using System;

namespace LanvoBex.Mobile.Droid.Extension
{
    public static class ViewHolderExtension
    {
        public static V GetView<V>(this RecyclerView.ViewHolder viewHolder, int resId) where V : View
        {
            View view = viewHolder.ItemView;

            // 先从缓存中取
            Java.Lang.Object o = view.GetTag(Resource.Id.tag_view_holder);
            SparseArray<View> viewHolders;
            // The first lookup on an item view creates the cache and stores it under
            // Resource.Id.tag_view_holder. Anything else stored under that tag would make the cast
            // below fail.
            if (o is null)
            {
                viewHolders = new SparseArray<View>();
                view.SetTag(Resource.Id.tag_view_holder, viewHolders);
            }
            else
            {
                viewHolders = (SparseArray<View>)o;
            }

            View result = viewHolders.Get(resId);
            // The cast assumes the same id is always requested with a compatible V; a cached view
            // of another type throws InvalidCastException.
            if (result != null)
                return (V)result;

            // 如果没有取到，则获取view，再放入缓存
            V realView = view.FindViewById<V>(resId);

            // A missing id stores null, which reads back as a cache miss, so the search repeats on
            // every call.
            viewHolders.Put(resId, realView);

            return realView;
        }

        public static V GetView<V>(this Droid.Views.Common.CommonViewHolder viewHolder, int resId) where V : View
        {
            View view = viewHolder.ItemView;
            // viewHolder.Views must be non-null, because nothing here creates it.
            SparseArray<View> viewHolders = viewHolder.Views;

            View result = viewHolders.Get(resId);
            if (result != null)
                return (V)result;

            // 如果没有取到，则获取view，再放入缓存
            V realView = view.FindViewById<V>(resId);

            viewHolders.Put(resId, realView);

            return realView;
        }
    }
}
