using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums;

/// <summary>
/// None is 0, so an unset value means no notice.
/// </summary>
public enum AppVersionNotifyType
{
    [Description("不提示")]
    None = 0,

    [Description("弹窗")]
    Popup = 1,
    // Names the Core code uses.
    EveryTimeAfterEnterApp = Popup,
}
