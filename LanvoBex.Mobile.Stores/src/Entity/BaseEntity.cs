namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 实体基类
    /// </summary>
    public class BaseEntity
    {
    }
}
