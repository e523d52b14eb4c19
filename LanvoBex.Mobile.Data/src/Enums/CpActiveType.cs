/*
 * CP activity filter values, where several names share one number.
 */
namespace LanvoBex.Mobile.Data.Enums
{
    public enum CpActiveType
    {
        All = 0,
        UnChecked = 1,
        Checked = 2,
        None = 3,
        /// <summary>
        /// NotActive and NoActive both equal None, which is 3.
        /// </summary>
        NotActive = None,
        NoActive = None,
        Yesterday = 4,
        Own = 5,
        // Names the customer screens use.
        Default = All,
        /// <summary>
        /// Default and Unset are both 0.
        /// </summary>
        Unset = All,
        HasChecked = Checked,
        NotChecked = UnChecked,
    }
}
