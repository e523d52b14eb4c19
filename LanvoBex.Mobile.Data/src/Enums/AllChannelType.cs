/*
 * Channel types numbered 1 to 4, plus Catering at 1016.
 */
namespace LanvoBex.Mobile.Data.Enums;

/// <summary>
/// 全渠道类型
/// </summary>
public enum AllChannelType
{
    Trandition = 1,
    Morden = 2,
    OnLine = 3,
    Special = 4,
    Catering = 1016
}
