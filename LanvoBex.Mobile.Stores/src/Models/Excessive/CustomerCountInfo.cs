namespace LanvoBex.Mobile.Stores.Models.Excessive
{
    /// <summary>
    /// 按字段分组的客户数量查询行
    /// </summary>
    public class CustomerCountInfo
    {
        public long FieldKey { get; set; }

        public int Count { get; set; }
    }
}
