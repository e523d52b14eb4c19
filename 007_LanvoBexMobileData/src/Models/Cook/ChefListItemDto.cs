namespace LanvoBex.Mobile.Data.Models.Cook
{
    /// <summary>
    /// 厨师列表项
    /// </summary>
    public class ChefListItemDto
    {
        public long Id { get; set; }
    }
}
