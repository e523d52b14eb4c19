// Stand-in for more of Android.Views.View (the parts lists and renderers use): the wrapper constructor, the
// background (a drawable), tags kept on the view (by key or one plain tag), and the focus and click flags asked of it
// (kept). A view with a click handler is clickable, as SetOnClickListener makes it on Android.
using System;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace Android.Views
{
    public partial class View
    {
        private Dictionary<int, Java.Lang.Object> _keyedTags;
        private bool? _clickable;

        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Drawable Background { get; set; }

        public void SetBackground(Drawable background) => Background = background;

        public Java.Lang.Object Tag { get; set; }

        public Java.Lang.Object GetTag(int key) => _keyedTags != null && _keyedTags.TryGetValue(key, out var tag) ? tag : null;

        public void SetTag(int key, Java.Lang.Object tag) => (_keyedTags ??= new Dictionary<int, Java.Lang.Object>())[key] = tag;

        /// <summary>Set, or (unset) whether anything handles a click on the view.</summary>
        public bool Clickable
        {
            get => _clickable ?? Click != null;
            set => _clickable = value;
        }

        public bool Focusable { get; set; }

        public bool FocusableInTouchMode { get; set; }

        public bool IsFocused { get; private set; }

        public bool RequestFocus()
        {
            IsFocused = Focusable && Visibility == ViewStates.Visible;
            return IsFocused;
        }

        public void ClearFocus() => IsFocused = false;

        public bool FitsSystemWindows { get; private set; }

        public void SetFitsSystemWindows(bool fitSystemWindows) => FitsSystemWindows = fitSystemWindows;

        public int MinimumWidth { get; private set; }

        public int MinimumHeight { get; private set; }

        public void SetMinimumWidth(int minWidth) => MinimumWidth = minWidth;

        public void SetMinimumHeight(int minHeight) => MinimumHeight = minHeight;

        public bool ScrollbarFadingEnabled { get; set; }

        public bool NestedScrollingEnabled { get; set; }

        /// <summary>Raised when Layout moves or resizes the view.</summary>
        public event EventHandler<LayoutChangeEventArgs> LayoutChange;

        /// <summary>The id of the view this one labels (for accessibility).</summary>
        public int LabelFor { get; set; }
    }

    [Flags]
    public enum ScrollAxis
    {
        None = 0,
        Horizontal = 1,
        Vertical = 2
    }

    public abstract partial class ViewGroup
    {
        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
