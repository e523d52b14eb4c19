/*
 * Tells an individual convenience store (0) from a multi-store one (1).
 */
namespace LanvoBex.Mobile.Data.Enums
{
    public enum ConvenienceStoreType
    {
        // 个体
        Individual = 0,
        // 多个
        Multiple = 1
    }
}
