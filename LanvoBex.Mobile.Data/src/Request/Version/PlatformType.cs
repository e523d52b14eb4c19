/*
 * Numbers device platforms 0 to 2; the later members only alias these three values.
 */
namespace LanvoBex.Mobile.Data.Request.Version
{
    public enum PlatformType
    {
        /// <summary>
        /// Zero, so an unset field reads as UNKNOWN.
        /// </summary>
        UNKNOWN = 0,
        Android = 1,
        iOS = 2,
        // Names the Core code uses.
        Default = UNKNOWN,
        PlatformAndorid = Android,
        PlatformIOS = iOS,
        Ios = iOS,
    }
}
