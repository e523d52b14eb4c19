namespace LanvoBex.Mobile.Data.Models.BaseData
{
    /// <summary>
    /// 经销商
    /// </summary>
    public class DistributorDto
    {
        public long Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public long CompanyId { get; set; }

        public long DistributorContractId { get; set; }

        public bool IsValid { get; set; }

        public bool IsTob { get; set; }

        public bool IsOms { get; set; }

        /// <summary>
        /// 是否批次管理
        /// </summary>
        public bool IsBatch { get; set; }
    
        /// <summary>
        /// 是否餐饮业务
        /// </summary>
        public bool IsFoodBusiness { get; set; }
    }
}
