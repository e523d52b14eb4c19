namespace LanvoBex.Mobile.Core.Messages
{
    /// <summary>
    /// The MessagingCenter message names the screens send and subscribe to.
    /// </summary>
    public static class MessageContants
    {
        /// <summary>A control (MIS) customer was linked to a standard customer.</summary>
        public const string MisControlRelationMsg = nameof(MisControlRelationMessage);
    }
}
