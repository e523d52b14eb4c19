namespace LanvoBex.Mobile.Data.Enums;

/// <summary>
/// 连锁状态
/// </summary>
public enum ChainStoreState
{
    /// <summary>
    /// 连锁
    /// </summary>
    ChainStore = 0,

    /// <summary>
    /// 非连锁
    /// </summary>
    NotChainStore = 1,
    // Names the customer screens use.
    Chain = ChainStore,
    NoChainStoreState = NotChainStore,
    _0 = ChainStore,
}
