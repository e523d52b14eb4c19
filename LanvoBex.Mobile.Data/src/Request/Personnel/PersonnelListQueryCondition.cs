namespace LanvoBex.Mobile.Data.Request.Personnel
{
    /// <summary>
    /// 查询人员列表的请求对象
    /// </summary>
    public class PersonnelListQueryCondition
    {
        /// <summary>
        /// 检索条件
        /// 人事工号或人员姓名
        /// </summary>
        public string TalentEmpNoOrName { get; set; }
    }
}
