namespace LanvoBex.Mobile.Core.Services
{
    /// <summary>
    /// None is 0, so an unset change type reads as none.
    /// </summary>
    public enum CartItemChangeType
    {
        None,
        Added,
        Modified,
        Removed,
        Reset,
        Initialized,
    }

    /// <summary>
    /// IDLE is last, so BEGINING, value 0, is the default state, not IDLE.
    /// </summary>
    public enum CustomerAutoSignOutState
    {
        /// <summary>
        /// 开始自动签出
        /// </summary>
        BEGINING,
        // The auto sign-out is under way (the sign-out page's name for BEGINING).
        EXECUTING = BEGINING,
        /// <summary>
        /// 自动签出成功
        /// </summary>
        SUCCESS,
        /// <summary>
        /// 自动签出出错
        /// </summary>
        ERROR,
        /// <summary>
        /// 自动签出不在错误
        /// </summary>
        IDLE,
    }

    /// <summary>
    /// Reported once per customer id, with the new state.
    /// </summary>
    public delegate void CustomerAutoSignOutStateChanged(long customerId, CustomerAutoSignOutState state);
}
