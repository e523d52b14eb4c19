namespace LanvoBex.Mobile.Data.Models.BaseData
{
    /// <summary>
    /// 客户类型选项
    /// </summary>
    public class CustomerTypeLookupDto
    {
        public long Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public bool IsValid { get; set; }

        public long MdpId { get; set; }

        public string SapCode { get; set; }

        public string KeyName { get; set; }

        public long CustGroupId { get; set; }

        public string CustGroupName { get; set; }
    }
}
