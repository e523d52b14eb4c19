namespace LanvoBex.Mobile.Data.Request.User
{
    /// <summary>
    /// 公告数量查询dto
    /// </summary>
    public class NoticeCountQueryDto
    {
        /// <summary>
        /// 是否SFA首页
        /// </summary>
        public bool IsSFAIndex { get; } = true;
    }
}
