using System.ComponentModel;
namespace LanvoBex.Mobile.Core.ViewModels.Bills.Common
{
    /// <summary>
    /// Product list filter categories; the Description text matches the member name, so renaming a
    /// member should keep the Description in step.
    /// </summary>
    public enum CategoryCode
    {
        /// <summary>
        /// None
        /// </summary>
        [Description("None")]
        None = 0,
        /// <summary>
        /// Favorite
        /// </summary>
        [Description("Favorite")]
        Favorite = 1,
        /// <summary>
        /// Recently
        /// </summary>
        [Description("Recently")]
        Recently = 2,
        /// <summary>
        /// All
        /// </summary>
        [Description("All")]
        All = 3,
        /// <summary>
        /// Promotion
        /// </summary>
        [Description("Promotion")]
        Promotion = 4,
    }
}
