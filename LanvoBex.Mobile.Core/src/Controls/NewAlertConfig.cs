namespace LanvoBex.Mobile.Core.Controls;

/// <summary>
/// Plain settings holder; Title has no default and stays null unless set, while ConfirmButtonText
/// defaults to "确定".
/// </summary>
public class NewAlertConfig
{
    /// <summary>
    /// 标题栏，默认不需要标题
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    /// 文本内容
    /// </summary>
    public string Message { get; set; }

    /// <summary>
    /// 确定按钮文本
    /// </summary>
    public string ConfirmButtonText { get; set; } = "确定";
}
