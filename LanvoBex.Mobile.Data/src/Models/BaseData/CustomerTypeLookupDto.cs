namespace LanvoBex.Mobile.Data.Models.BaseData
{
    /// <summary>
    /// 客户类型选项
    /// </summary>
    public class CustomerTypeLookupDto : BaseLookUpDto
    {
        public long MdpId { get; set; }

        public string SapCode { get; set; }

        public string KeyName { get; set; }

        public long CustGroupId { get; set; }

        public string CustGroupName { get; set; }
    }
}
