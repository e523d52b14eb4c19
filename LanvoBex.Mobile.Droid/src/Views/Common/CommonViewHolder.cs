/*
 * Wraps an inflated item view together with a sparse array keyed by int, which can hold its child
 * views.
 */
using System;
using Android.Util;
using Android.Views;
using Java.Lang;

namespace LanvoBex.Mobile.Droid.Views.Common
{
    public class CommonViewHolder : Java.Lang.Object
    {
        public CommonViewHolder(View view)
        {
            ItemView = view;
        }

        public SparseArray<View> Views { get; } = new SparseArray<View>();

        public View ItemView { get; }

    }
}
