namespace LanvoBex.Mobile.Stores.ORM
{
    /// <summary>
    /// 分页条件，PageIndex 从 1 开始
    /// </summary>
    public class PageQuery
    {
        public int PageIndex { get; set; } = 1;

        public int PageSize { get; set; } = 20;
    }
}
