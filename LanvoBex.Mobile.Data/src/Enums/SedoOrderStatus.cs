namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// A pick-up bill's status as the bill lists and the price audit test and set it: the stored
    /// statuses share SedoStatus's numbers; Auditing and CancelAuditing are the waiting states set
    /// on the device while the server carries out an audit or its recall.
    /// </summary>
    public enum SedoOrderStatus
    {
        Created = 2,

        /// <summary>
        /// A new bill that waits for its price approval.
        /// </summary>
        Pending = Created,

        OrderApproved = 3,

        Auditing = 14,

        CancelAuditing = 15,
    }
}
