namespace LanvoBex.Mobile.Data.Models.BaseData
{
    /// <summary>
    /// 销售类型
    /// </summary>
    public class SaleTypeDto
    {
        public long Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public bool IsValid { get; set; }
    }
}
