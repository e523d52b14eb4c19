using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Models.Privacy
{
    /// <summary>
    /// Only Privacy is set to 1; the rest count up, so CrossBorder is 2 through ThirdPartySDK 4.
    /// </summary>
    public enum AgreementType
    {
        /// <summary>
        /// 用户隐私政策
        /// </summary>
        [Description("用户隐私政策")]
        Privacy=1,
        /// <summary>
        /// 跨境传输同意函
        /// </summary>
        [Description("跨境传输同意函")]
        CrossBorder,
        /// <summary>
        /// 用户协议
        /// </summary>
        [Description("用户协议")]
        UserAgreement,
        /// <summary>
        /// 第三方SDK情况说明
        /// </summary>
        [Description("第三方SDK情况说明")]
        ThirdPartySDK,
        // Names the Core code uses.
        PrivacyPolicy = Privacy,
        DataExport = CrossBorder,
    }
}
