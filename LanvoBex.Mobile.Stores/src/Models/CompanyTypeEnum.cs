namespace LanvoBex.Mobile.Stores.Models
{
    /// <summary>
    /// 客户表 Type 的取值
    /// </summary>
    public enum CompanyTypeEnum
    {
        /// <summary>
        /// 移动端建档的客户（与新建客户写入的 Type 1 相同）
        /// </summary>
        CP = 1,
    }
}
