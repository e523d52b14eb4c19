namespace LanvoBex.Mobile.Data.Models.Kv
{
    /// <summary>
    /// 员工登录专用
    /// </summary>
    public class KaSalesmanDto:BaseLookUpDto
    {
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 所属组织名称
        /// </summary>
        public string OrgName { get; set; }

        /// <summary>
        /// 负责组织ID
        /// </summary>
        public long OrgId { get; set; }
    }
    
}
