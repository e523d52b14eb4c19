namespace LanvoBex.Mobile.Data.Models.BaseData
{
    /// <summary>
    /// 客户业务线
    /// </summary>
    public class CustomerBusinessLineDto
    {
        public long Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public long MdpId { get; set; }
    }
}
