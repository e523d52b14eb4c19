namespace LanvoBex.Mobile.Data.Models.BaseData
{
    /// <summary>
    /// 餐饮客户的经销商（分公司）
    /// </summary>
    public class SubsidiaryCustDistributorDto
    {
        public long CustId { get; set; }
        public string CustName { get; set; }
        public long BranchId { get; set; }
        public string BranchName { get; set; }
    }
}
