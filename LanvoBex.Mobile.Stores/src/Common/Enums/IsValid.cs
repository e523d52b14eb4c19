namespace LanvoBex.Mobile.Common.Enums
{
    /// <summary>
    /// 数据有效标记（库中 IsValid 列以 1/0 存储）
    /// </summary>
    public enum IsValid
    {
        Invalid = 0,
        Valid = 1,
    }
}
