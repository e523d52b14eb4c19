// Stand-in for Android.Views.ViewGroup: a view that holds other views. Its children are found by id through it,
// drawn after it, and (plainly, as a FrameLayout does) laid out over its whole area.
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Util;

namespace Android.Views
{
    public abstract partial class ViewGroup : View, IViewParent
    {
        private readonly List<View> _children = new List<View>();

        protected ViewGroup(Context context) : base(context)
        {
        }

        protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public int ChildCount => _children.Count;

        public View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;

        public virtual void AddView(View child)
        {
            // A view has one parent: one that the platform put into the window moves to the container it is added to.
            if (child.Parent is ViewGroup previous && previous != this) previous.RemoveView(child);
            _children.Add(child);
            child.Parent = this;
            if (Width > 0 && Height > 0) child.Layout(0, 0, Width, Height);
        }

        public virtual void RemoveView(View child)
        {
            if (_children.Remove(child)) child.Parent = null;
        }

        public virtual void RemoveAllViews()
        {
            foreach (var child in _children) child.Parent = null;
            _children.Clear();
        }

        internal override View FindViewTraversal(int id)
        {
            if (Id == id) return this;
            foreach (var child in _children)
            {
                var found = child.FindViewTraversal(id);
                if (found != null) return found;
            }
            return null;
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            foreach (var child in _children)
                child.Layout(0, 0, r - l, b - t);
        }

        protected override void DispatchDraw(Canvas canvas)
        {
            foreach (var child in _children)
                if (child.Visibility == ViewStates.Visible) child.Draw(canvas);
        }
    }
}
