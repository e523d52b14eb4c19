namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Subsidiary takes 2 implicitly from Fb = 1.
    /// </summary>
    public enum SampleFillEnum
    {
        /// <summary>
        /// FB经销商
        /// </summary>
        Fb = 1,

        /// <summary>
        ///Subsidiar分支机构
        /// </summary>
        Subsidiary
    }
}
