namespace LanvoBex.Mobile.Stores.Models
{
    /// <summary>
    /// 客户照片类型
    /// </summary>
    public enum CustomerPhotoType
    {
        /// <summary>
        /// 门头照（作为客户封面）
        /// </summary>
        Logo = 1,
    }
}
