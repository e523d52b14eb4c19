namespace LanvoBex.Mobile.Data.Constants;

/// <summary>
/// Customer status codes compared as strings; each value equals its member name.
/// </summary>
public static class MdgProdCategoryCode
{
    /// <summary>
    /// 已开户
    /// </summary>
    public const string A000001 = "A000001";

    /// <summary>
    /// 流失户
    /// </summary>
    public const string A000002 = "A000002";

    /// <summary>
    /// 新客户
    /// </summary>
    public const string A000003 = "A000003";

    /// <summary>
    /// 新开户
    /// </summary>
    public const string A000004 = "A000004";
}
