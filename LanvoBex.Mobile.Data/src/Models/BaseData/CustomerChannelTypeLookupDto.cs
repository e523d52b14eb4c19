namespace LanvoBex.Mobile.Data.Models.BaseData
{
    /// <summary>
    /// 客户渠道类型选项
    /// </summary>
    public class CustomerChannelTypeLookupDto : BaseLookUpDto
    {
        public long BussLineId { get; set; }

        public string BussLineCode { get; set; }

        public string BussLineName { get; set; }
    }
}
