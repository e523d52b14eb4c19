namespace LanvoBex.Mobile.Stores
{
    /// <summary>
    /// 实体状态
    /// </summary>
    public enum EntityState
    {
        /// <summary>
        /// Unchanged is 0, so it is the default for an unset field.
        /// </summary>
        Unchanged,
        Added,
        Modified,
        Deleted
    }
}
