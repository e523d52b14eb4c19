using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.BaseData
{

    /// <summary>
    /// Customer system query, paged, with many optional filters.
    /// </summary>
    public class CustomerSystemQueryDto
    {

        /// <summary>
        /// Ids
        /// </summary>
        public IList<long> Ids { get; set; }

        /// <summary>
        /// Codes
        /// </summary>
        public IList<string> Codes { get; set; }

        /// <summary>
        /// Code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Name和Code模糊查询
        /// </summary>
        public string NameOrCode { get; set; }

        /// <summary>
        /// 是否是电商系统
        /// </summary>
        public bool? IsECommerce { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool? IsValid { get; set; }

        /// <summary>
        /// 客户类型Id
        /// </summary>
        public List<long> CustTypeIds { get; set; } = new List<long>();
        /// <summary>
        /// Plain longs, so unset values go out as zero.
        /// </summary>
        public long CustTypeId { get; set; }

        /// <summary>
        /// 加盟商合同Id
        /// </summary>
        public long DistributorContractId { get; set; }

        /// <summary>
        /// 业务线Id
        /// </summary>
        public long BussLineId { get; set; }
        /// <summary>
        /// 标准客户Id对应得并列关系的客户系统的Id集合
        /// </summary>
        public List<long> CustChannelTypeIds { get; set; }

        /// <summary>
        /// 是否需要查询Hub
        /// </summary>
        public bool FromRemote { get; set; } = false;
        /// <summary>
        /// 体系编码
        /// </summary>
        public string SourceSysType { get; set; }
        /// <summary>
        /// 体系编码集合
        /// </summary>
        public List<long> SourceSysTypes { get; set; }

        /// <summary>
        /// Page number and size go out as zero when unset.
        /// </summary>
        public int PageNumber { get; set; }

        public int PageSize { get; set; }

        /// <summary>
        /// Plain long, so unset goes out as zero.
        /// </summary>
        public long BranchId { get; set; }
        
        /// <summary>
        /// 批发市场类型编码
        /// </summary>
        public List<string> WholeSaleMarketTypeCodes { get; set; } 
        

    }
}
