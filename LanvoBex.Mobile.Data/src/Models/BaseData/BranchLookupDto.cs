namespace LanvoBex.Mobile.Data.Models.BaseData
{
    /// <summary>
    /// 分公司（经销商分支）
    /// </summary>
    public class BranchLookupDto : BaseLookUpDto
    {
        public long CompanyId { get; set; }

        public long DistributorId { get; set; }

        public long DistributorContractId { get; set; }

        public long? BusinessTypeId { get; set; }

        public long MdpId { get; set; }

        public string SapCode { get; set; }

        /// <summary>
        /// 是否预禁用
        /// </summary>
        public bool IsBefValid { get; set; }

        public bool IsCovertFromSap { get; set; }
    }
}
