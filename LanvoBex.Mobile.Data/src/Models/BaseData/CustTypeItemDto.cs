namespace LanvoBex.Mobile.Data.Models.BaseData
{
    /// <summary>
    /// 客户类型项
    /// </summary>
    public class CustTypeItemDto
    {
        public string Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
