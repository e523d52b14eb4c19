namespace LanvoBex.Mobile.Data.Models.BaseData
{
    /// <summary>
    /// 客户渠道类型选项
    /// </summary>
    public class CustomerChannelTypeLookupDto
    {
        public long Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public bool IsValid { get; set; }

        public long BussLineId { get; set; }

        public string BussLineCode { get; set; }

        public string BussLineName { get; set; }
    }
}
