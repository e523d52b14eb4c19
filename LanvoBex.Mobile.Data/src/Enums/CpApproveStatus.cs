namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Default = 0 is the value when there is neither an add nor an update.
    /// </summary>
    public enum CpApproveStatus
    {
        Default = 0,
        Add = 1,
        Update = 2,
        // Names the customer screens use.
        NoApprove = Default,
        Business = 3,
        // The states the Android customer list shows an icon for: approval under way, checked out.
        Approval = 4,
        CheckOut = 5,
    }
}
