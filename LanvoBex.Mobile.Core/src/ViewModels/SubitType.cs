namespace LanvoBex.Mobile.Core.ViewModels
{
    /// <summary>
    /// Submission mode for an information change.
    /// </summary>
    public enum SubitType
    {
        /// <summary>
        /// 单党绑定
        /// </summary>
        Binding = 0,

        /// <summary>
        /// 支部一把手审核
        /// </summary>
        Verification = 1,
        // Names the Core code uses.
        PhoneAndVerification = Binding,
    }
}
