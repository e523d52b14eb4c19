namespace LanvoBex.Mobile.Data.Request.PersonOrder
{
    /// <summary>
    /// Values rise with settlement progress, from 1 (none) to 3 (full). Zero is not a defined
    /// state.
    /// </summary>
    public enum WrittenOffId
    {
        /// <summary>
        /// 已核销
        /// </summary>
        WrittenOff = 3,
        /// <summary>
        /// 部分核销
        /// </summary>
        PartiallyWrittenOff = 2,
        /// <summary>
        /// 未核销
        /// </summary>
        NotWrittenOff = 1
    }
}
