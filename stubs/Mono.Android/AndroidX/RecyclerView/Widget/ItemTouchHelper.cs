// Stand-in for AndroidX.RecyclerView.Widget.ItemTouchHelper (and RecyclerView.AdapterDataObserver): lets the user drag
// a list's items to other places (after a long press, when the callback allows it) or swipe them away. The callback
// says which moves an item may make and carries them out. The stand-in screen has no drag gesture: a drag is a move
// asked of the helper (Move), which the callback accepts or refuses.
namespace AndroidX.RecyclerView.Widget
{
    public class ItemTouchHelper : RecyclerView.ItemDecoration
    {
        public const int Up = 1;
        public const int Down = 2;
        public const int Left = 4;
        public const int Right = 8;
        public const int Start = 16;
        public const int End = 32;

        private readonly Callback _callback;
        private RecyclerView _recyclerView;

        public ItemTouchHelper(Callback callback) => _callback = callback;

        public void AttachToRecyclerView(RecyclerView recyclerView) => _recyclerView = recyclerView;

        /// <summary>The user drags the item at one position onto another: true when the callback moved it.</summary>
        internal bool Move(int from, int to)
        {
            var adapter = _recyclerView?.GetAdapter();
            var holder = _recyclerView?.FindViewHolderForAdapterPosition(from);
            var target = _recyclerView?.FindViewHolderForAdapterPosition(to);
            if (adapter == null || holder == null || target == null || !_callback.IsLongPressDragEnabled) return false;
            var dragFlags = _callback.GetMovementFlags(_recyclerView, holder) >> 16;
            if (dragFlags == 0) return false;
            return _callback.OnMove(_recyclerView, holder, target);
        }

        public abstract class Callback : Java.Lang.Object
        {
            public abstract int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder);

            public abstract bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target);

            public abstract void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction);

            public virtual bool IsLongPressDragEnabled => true;

            public virtual bool IsItemViewSwipeEnabled => true;

            /// <summary>Drag flags in the high 16 bits, swipe flags in the low ones (as Android packs them while idle).</summary>
            public static int MakeMovementFlags(int dragFlags, int swipeFlags) => (dragFlags << 16) | swipeFlags;
        }
    }

    public partial class RecyclerView
    {
        /// <summary>Told of changes to an adapter's items.</summary>
        public abstract class AdapterDataObserver : Java.Lang.Object
        {
            public virtual void OnChanged()
            {
            }

            public virtual void OnItemRangeChanged(int positionStart, int itemCount)
            {
            }

            public virtual void OnItemRangeInserted(int positionStart, int itemCount)
            {
            }

            public virtual void OnItemRangeRemoved(int positionStart, int itemCount)
            {
            }

            public virtual void OnItemRangeMoved(int fromPosition, int toPosition, int itemCount)
            {
            }
        }
    }
}
