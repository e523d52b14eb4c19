namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// Contact entry holding a role as both a code and its display name; every field is text.
    /// </summary>
    public class KaPrimaryConcator
    {
        /// <summary>
        /// 联系人名字
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 角色code
        /// </summary>
        public string RoleCode { get; set; }

        /// <summary>
        /// 角色名字
        /// </summary>
        public string RoleName { get; set; }

        /// <summary>
        /// 联系方式
        /// </summary>
        public string TelNo { get; set; }
    }
}
