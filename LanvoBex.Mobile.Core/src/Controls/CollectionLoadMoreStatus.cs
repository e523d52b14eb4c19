namespace LanvoBex.Mobile.Core.Controls
{
    public enum CollectionLoadMoreStatus
    {
        COMPLETED,
        END,
        FAILED,
        // Names the collection view models use.
        HIDDEN,
        NOMORE = END,
    }

    public enum LoadMoreStatus
    {
        IDLE,
        LOADING,
        END,
        FAIL,
        RELOADING,
        // Names the bill screens use.
        DONE = IDLE,
        FINISHED = END,
        Default = IDLE,
        // Names the customer screens use.
        FINISH = END,
        // Names the Android list's load-more footer uses.
        Idle = IDLE,
        Loading = LOADING,
        End = END,
        Failed = FAIL,
        Reloading = RELOADING,
    }

    /// <summary>
    /// Internal counterpart of LoadMoreStatus, without a RELOADING state.
    /// </summary>
    internal enum InnerLoadMoreStatus
    {
        IDLE,
        LOADING,
        END,
        FAILED,
    }
}
