namespace LanvoBex.Mobile.Data.Models.Kv
{
    /// <summary>
    /// All = 0 is a filter value for every customer.
    /// </summary>
    public enum CooperationType
    {
        /// <summary>
        /// Zero is the default, so an unset filter shows all.
        /// </summary>
        All = 0,
        /// <summary>
        /// 已合作
        /// </summary>
        Coorperated = 1,

        /// <summary>
        /// 未合作
        /// </summary>
        UnCoorprate = 2,
        // Names the customer screens use.
        Coorperation = Coorperated,
        Yes = Coorperated,
        No = UnCoorprate,
        NotCooperation = UnCoorprate,
        UnCoorperated = UnCoorprate,
        None = All,
    }
}
