namespace LanvoBex.Mobile.Data.Models.Activities
{
    /// <summary>
    /// RENNORIX role identifier carried as a string.
    /// </summary>
    public class ActivityRennorixRoleDto
    {
        /// <summary>
        /// RennorixRole Id
        /// </summary>
        public string RennorixRoleID { get; set; }
    }
}
