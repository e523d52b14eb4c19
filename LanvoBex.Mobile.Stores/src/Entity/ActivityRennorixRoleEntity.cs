using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 活动Kmis员工角色表(sfa_activity_rennorix_role)
    /// </summary>
    [Table("rennorix_activity_userrole")]
    public class ActivityRennorixRoleEntity : BaseEntity<long>
    {
        /// <summary>
        /// 本地用户ID（平台user表的Id）
        /// </summary>
        public long UserId { get; set; }

        /// <summary>
        /// 序列号
        /// </summary>
        public long SerialNo { get; set; }

        /// <summary>
        /// Kmis用户Id
        /// </summary>
        public long RennorixUserID { get; set; }

        /// <summary>
        /// KMIS工号
        /// </summary>
        public string RennorixUserADCode { get; set; }

        /// <summary>
        /// Kmis用户名称
        /// </summary>
        public string RennorixUserName { get; set; }

        /// <summary>
        /// kmis角色ID
        /// </summary>
        public long RennorixRoleID { get; set; }

        /// <summary>
        /// kmis角色名称
        /// </summary>
        public string RennorixRoleName { get; set; }

        /// <summary>
        /// kmis分公司ID
        /// </summary>
        public long RennorixBranchID { get; set; }

        /// <summary>
        /// kmis分公司名称
        /// </summary>
        public string RennorixBranchName { get; set; }

        /// <summary>
        /// kmis处ID
        /// </summary>
        public long RennorixRepofficeID { get; set; }

        /// <summary>
        /// kmis处名称
        /// </summary>
        public string RennorixRepofficeName { get; set; }

        /// <summary>
        /// kmis大区ID
        /// </summary>
        public long RennorixAreaID { get; set; }

        /// <summary>
        /// kmis大区名称
        /// </summary>
        public string RennorixAreaName { get; set; }
    }
}
