// Stand-in for RecyclerView's scrolling: the scroll state (idle, dragging, settling) told to the view and its
// listeners as it changes, and the touch slop that a drag must cover to scroll.
namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView
    {
        public const int ScrollStateIdle = 0;
        public const int ScrollStateDragging = 1;
        public const int ScrollStateSettling = 2;
        public const int TouchSlopDefault = 0;
        public const int TouchSlopPaging = 1;

        public int ScrollState { get; private set; }

        public int ScrollingTouchSlop { get; private set; } = TouchSlopDefault;

        /// <summary>Which of the touch slop settings (default or paging) a drag must cover before it scrolls.</summary>
        public void SetScrollingTouchSlop(int slopConstant) => ScrollingTouchSlop = slopConstant;

        internal void SetScrollState(int state)
        {
            if (ScrollState == state) return;
            ScrollState = state;
            OnScrollStateChanged(state);
        }

        public virtual void OnScrollStateChanged(int state)
        {
        }
    }
}
