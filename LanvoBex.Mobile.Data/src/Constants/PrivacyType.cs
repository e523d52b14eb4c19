namespace LanvoBex.Mobile.Data.Constants;

/// <summary>
/// Each value equals its own member name through nameof.
/// </summary>
public class PrivacyType
{
    /// <summary>
    /// 客户未签署隐私协议
    /// </summary>
    public const string NotSignedPrivacy = nameof(NotSignedPrivacy);

    /// <summary>
    /// 客户拒绝跨境转移
    /// </summary>
    public const string NotCrossBorderTransfer = nameof(NotCrossBorderTransfer);

    /// <summary>
    /// 客户未签署全部政策
    /// </summary>
    public const string NotAllPolicy = nameof(NotAllPolicy);
}
