namespace LanvoBex.Mobile.Data.Models.BaseData
{
    /// <summary>
    /// 开票类型
    /// </summary>
    public class BillTypeDto
    {
        public long Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public bool IsValid { get; set; }
    }
}
