/*
 * Photo detection outcomes, each with a Description label. None has value 0 and is the default.
 */
using System.ComponentModel;

namespace LanvoBex.Mobile.Core.ViewModels.Activities;

public enum PhotoDetectResult
{
    [Description("未知")]
    None,
    [Description("真实")]
    Reality,
    [Description("翻拍")]
    Remake,
    [Description("相似")]
    Similar,
    [Description("重复")]
    Duplicate,
}
