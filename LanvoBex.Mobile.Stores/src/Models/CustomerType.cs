namespace LanvoBex.Mobile.Stores.Models
{
    /// <summary>
    /// 客户表 Type 的取值
    /// </summary>
    public enum CustomerType
    {
        /// <summary>
        /// 移动端新建的客户（新建时写入 Type 1）
        /// </summary>
        Customer = 1,
    }
}
