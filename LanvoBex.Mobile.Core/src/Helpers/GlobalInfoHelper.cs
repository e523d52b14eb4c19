namespace LanvoBex.Mobile.Core.Helpers
{
    /// <summary>
    /// What is known about the signed-in employee for this session beyond the profile.
    /// </summary>
    public class GlobalInfoHelper
    {
        public static GlobalInfoHelper Instance { get; } = new GlobalInfoHelper();

        /// <summary>
        /// The employee also serves Zalnotix (丰厨) customers: they may create and activate them.
        /// </summary>
        public bool IsZalnotixEmployee { get; set; }
    }
}
