// Stand-in for AndroidX.RecyclerView.Widget.RecyclerView: a list that shows its adapter's items as views. For each
// position it keeps a view holder of the item's view type (made by the adapter's OnCreateViewHolder), binds it when
// the item is new or changed (OnBindViewHolder), and holds the holders' item views in order as its children. The
// screen is tall enough for every item, so every position is laid out; changes the adapter announces are laid out
// once on the main thread, as Android lays them out on its next frame. Item decorations are asked for their offsets.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    [Register("androidx/recyclerview/widget/RecyclerView")]
    public partial class RecyclerView : ViewGroup
    {
        public const int NoPosition = -1;
        public const int Vertical = 1;
        public const int Horizontal = 0;

        private readonly List<Slot> _slots = new List<Slot>();
        private readonly List<ItemDecoration> _decorations = new List<ItemDecoration>();
        private readonly State _state = new State();
        private Adapter _adapter;
        private bool _layoutPending;
        private bool _inLayout;

        private sealed class Slot
        {
            public ViewHolder Holder;
            public bool Dirty = true;
        }

        public RecyclerView(Context context) : base(context)
        {
        }

        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public RecyclerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        protected RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual Adapter GetAdapter() => _adapter;

        public virtual void SetAdapter(Adapter adapter)
        {
            if (_adapter == adapter) return;
            if (_adapter != null)
            {
                _adapter.Observers.Remove(this);
                Clear();
                _adapter.OnDetachedFromRecyclerView(this);
            }
            _adapter = adapter;
            if (adapter != null)
            {
                adapter.Observers.Add(this);
                adapter.OnAttachedToRecyclerView(this);
            }
            Changed(slots => slots.Clear());
        }

        public void AddItemDecoration(ItemDecoration decor) => _decorations.Add(decor);

        public void RemoveItemDecoration(ItemDecoration decor) => _decorations.Remove(decor);

        /// <summary>The position of the item the child view shows (as last laid out), or NoPosition.</summary>
        public int GetChildLayoutPosition(View child)
        {
            lock (_slots)
            {
                var index = _slots.FindIndex(s => s.Holder?.ItemView == child);
                return index;
            }
        }

        public int GetChildAdapterPosition(View child) => GetChildLayoutPosition(child);

        public ViewHolder FindViewHolderForAdapterPosition(int position)
        {
            lock (_slots) return position >= 0 && position < _slots.Count ? _slots[position].Holder : null;
        }

        public void ScrollToPosition(int position)
        {
        }

        // ---- What the adapter announces ----

        private void Changed(Action<List<Slot>> edit)
        {
            lock (_slots) edit(_slots);
            if (_layoutPending) return;
            _layoutPending = true;
            Post(LayoutItems);
        }

        internal void OnDataSetChanged() => Changed(slots =>
        {
            foreach (var slot in slots) slot.Dirty = true;
        });

        internal void OnItemRangeChanged(int start, int count) => Changed(slots =>
        {
            for (var i = Math.Max(0, start); i < start + count && i < slots.Count; i++) slots[i].Dirty = true;
        });

        internal void OnItemRangeInserted(int start, int count) => Changed(slots =>
        {
            start = Math.Clamp(start, 0, slots.Count);
            slots.InsertRange(start, Enumerable.Range(0, Math.Max(0, count)).Select(_ => new Slot()));
        });

        internal void OnItemRangeRemoved(int start, int count) => Changed(slots =>
        {
            if (start < 0 || start >= slots.Count) return;
            slots.RemoveRange(start, Math.Min(count, slots.Count - start));
        });

        internal void OnItemMoved(int from, int to) => Changed(slots =>
        {
            if (from < 0 || from >= slots.Count || to < 0 || to >= slots.Count) return;
            var slot = slots[from];
            slots.RemoveAt(from);
            slots.Insert(to, slot);
        });

        // ---- Layout ----

        /// <summary>Gives every position a bound holder of its view type and shows their views in order.</summary>
        private void LayoutItems()
        {
            _layoutPending = false;
            if (_inLayout) return;
            _inLayout = true;
            try
            {
                var adapter = _adapter;
                var count = adapter?.ItemCount ?? 0;
                lock (_slots)
                {
                    // A count the adapter did not announce (e.g. a footer it shows or hides silently) is made up at the end.
                    while (_slots.Count < count) _slots.Add(new Slot());
                    if (_slots.Count > count) _slots.RemoveRange(count, _slots.Count - count);
                }
                for (var position = 0; position < count; position++)
                {
                    Slot slot;
                    lock (_slots)
                    {
                        if (position >= _slots.Count) break;
                        slot = _slots[position];
                    }
                    var viewType = adapter.GetItemViewType(position);
                    if (slot.Holder == null || slot.Holder.ItemViewType != viewType)
                    {
                        slot.Holder = adapter.CreateViewHolder(this, viewType);
                        slot.Dirty = true;
                    }
                    slot.Holder.LayoutPosition = position;
                    if (slot.Dirty)
                    {
                        slot.Dirty = false;
                        adapter.OnBindViewHolder(slot.Holder, position);
                    }
                }
                ShowHolders(adapter);
            }
            finally
            {
                _inLayout = false;
            }
        }

        /// <summary>The holders' item views become the children; views that leave or come are told to the adapter.</summary>
        private void ShowHolders(Adapter adapter)
        {
            List<ViewHolder> holders;
            lock (_slots) holders = _slots.Where(s => s.Holder != null).Select(s => s.Holder).ToList();
            var shown = new List<View>();
            for (var i = 0; i < ChildCount; i++) shown.Add(GetChildAt(i));
            var views = holders.Select(h => h.ItemView).ToList();
            if (shown.SequenceEqual(views)) return;
            foreach (var view in shown.Where(v => !views.Contains(v)))
            {
                var holder = view.Tag as HolderTag;
                RemoveView(view);
                if (holder != null) adapter?.OnViewDetachedFromWindow(holder.Holder);
            }
            foreach (var view in shown.Where(views.Contains)) RemoveView(view);
            var top = 0;
            foreach (var holder in holders)
            {
                var view = holder.ItemView;
                var isNew = !shown.Contains(view);
                view.Tag ??= new HolderTag(holder);
                AddView(view);
                var offsets = new Rect();
                foreach (var decoration in _decorations) decoration.GetItemOffsets(offsets, view, this, _state);
                var height = Math.Max(1, view.MeasuredHeight);
                top += offsets.Top;
                view.Layout(offsets.Left, top, Math.Max(offsets.Left, Width - offsets.Right), top + height);
                top += height + offsets.Bottom;
                if (isNew) adapter?.OnViewAttachedToWindow(holder);
            }
        }

        private void Clear()
        {
            var adapter = _adapter;
            for (var i = ChildCount - 1; i >= 0; i--)
            {
                var view = GetChildAt(i);
                RemoveView(view);
                if (view.Tag is HolderTag tag) adapter?.OnViewDetachedFromWindow(tag.Holder);
            }
            lock (_slots) _slots.Clear();
        }

        /// <summary>The holder an item view belongs to, kept in its tag.</summary>
        private sealed class HolderTag : Java.Lang.Object
        {
            public HolderTag(ViewHolder holder) => Holder = holder;

            public ViewHolder Holder { get; }
        }

        // ---- Nested types ----

        public abstract class Adapter : Java.Lang.Object
        {
            internal readonly List<RecyclerView> Observers = new List<RecyclerView>();

            protected Adapter()
            {
            }

            protected Adapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public abstract int ItemCount { get; }

            public virtual int GetItemViewType(int position) => 0;

            public virtual long GetItemId(int position) => NoPosition;

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            /// <summary>Makes a holder and notes its view type.</summary>
            public ViewHolder CreateViewHolder(ViewGroup parent, int viewType)
            {
                var holder = OnCreateViewHolder(parent, viewType);
                holder.ItemViewType = viewType;
                return holder;
            }

            public virtual void OnAttachedToRecyclerView(RecyclerView recyclerView)
            {
            }

            public virtual void OnDetachedFromRecyclerView(RecyclerView recyclerView)
            {
            }

            public virtual void OnViewAttachedToWindow(Java.Lang.Object holder)
            {
            }

            public virtual void OnViewDetachedFromWindow(Java.Lang.Object holder)
            {
            }

            private void Tell(Action<RecyclerView> action)
            {
                foreach (var view in Observers.ToList()) action(view);
            }

            public void NotifyDataSetChanged() => Tell(v => v.OnDataSetChanged());

            public void NotifyItemChanged(int position) => Tell(v => v.OnItemRangeChanged(position, 1));

            public void NotifyItemRangeChanged(int positionStart, int itemCount) => Tell(v => v.OnItemRangeChanged(positionStart, itemCount));

            public void NotifyItemInserted(int position) => Tell(v => v.OnItemRangeInserted(position, 1));

            public void NotifyItemRangeInserted(int positionStart, int itemCount) => Tell(v => v.OnItemRangeInserted(positionStart, itemCount));

            public void NotifyItemRemoved(int position) => Tell(v => v.OnItemRangeRemoved(position, 1));

            public void NotifyItemRangeRemoved(int positionStart, int itemCount) => Tell(v => v.OnItemRangeRemoved(positionStart, itemCount));

            public void NotifyItemMoved(int fromPosition, int toPosition) => Tell(v => v.OnItemMoved(fromPosition, toPosition));
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView)
            {
                ItemView = itemView ?? throw new ArgumentNullException(nameof(itemView));
            }

            protected ViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public View ItemView { get; }

            public int ItemViewType { get; internal set; }

            public int LayoutPosition { get; internal set; } = NoPosition;

            public int AdapterPosition => LayoutPosition;

            public int BindingAdapterPosition => LayoutPosition;
        }

        public abstract class ItemDecoration : Java.Lang.Object
        {
            protected ItemDecoration()
            {
            }

            protected ItemDecoration(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public virtual void GetItemOffsets(Rect outRect, View view, RecyclerView parent, State state)
            {
                outRect.Left = outRect.Top = outRect.Right = outRect.Bottom = 0;
            }
        }

        public class State : Java.Lang.Object
        {
        }
    }

    /// <summary>A divider under each item (as tall as the divider drawable, none given here) for a vertical list.</summary>
    public class DividerItemDecoration : RecyclerView.ItemDecoration
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public DividerItemDecoration(Context context, int orientation)
        {
            Orientation = orientation;
        }

        protected DividerItemDecoration(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int Orientation { get; }

        public Android.Graphics.Drawables.Drawable Drawable { get; private set; }

        public void SetDrawable(Android.Graphics.Drawables.Drawable drawable) => Drawable = drawable;

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            var size = Drawable == null ? 0 : Math.Max(0, Orientation == Vertical ? Drawable.IntrinsicHeight : Drawable.IntrinsicWidth);
            outRect.Left = outRect.Top = 0;
            outRect.Right = Orientation == Vertical ? 0 : size;
            outRect.Bottom = Orientation == Vertical ? size : 0;
        }
    }
}
