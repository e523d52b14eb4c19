namespace LanvoBex.Mobile.Data.Models.BaseData
{
    /// <summary>
    /// 系统参数（按公司/经销商的键值）
    /// </summary>
    public class SystemRetDto
    {
        public long CompanyId { get; set; }
        public long DistributorId { get; set; }
        public string KeyName { get; set; }
        public string KeyValue { get; set; }
    }
}
