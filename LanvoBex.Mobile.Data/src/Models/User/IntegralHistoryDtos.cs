/*
 * Two read shapes for member points: one row per points operation with its amount and balance
 * fields, and a summary of total, consumed, expired and remaining points. Both identify the
 * member, the user and the distributor contract through the same string fields.
 */
namespace LanvoBex.Mobile.Data.Models.User
{
    using global::System;

    /// <summary>
    /// One points operation; its ids are strings, unlike the long ids used in the other models
    /// here.
    /// </summary>
    public class IntegralHistoryQueryResultDto
    {
        public string Id { get; set; } // string
        public string MemberId { get; set; } // string
        public string MemberName { get; set; } // string
        public string MemberAccount { get; set; } // string
        public string UserCode { get; set; } // string
        public string UserAccount { get; set; } // string
        public string DistributorContractSapCode { get; set; } // string
        public string DistributorContractName { get; set; } // string
        /// <summary>
        /// OperationType is a numeric code with OperationTypeName and OperationTypeDesc as text
        /// beside it, and nothing here keeps the three in step.
        /// </summary>
        public int OperationType { get; set; } // int
        public string OperationTypeName { get; set; } // string
        public string OperationTypeDesc { get; set; } // string
        /// <summary>
        /// OperationTime is not nullable, so if no value is set it stays at DateTime.MinValue,
        /// whereas the other times below can be null.
        /// </summary>
        public DateTime OperationTime { get; set; } // DateTime
        public DateTime? ExpireTime { get; set; } // DateTime?
        /// <summary>
        /// Integral, BalanceIntegral and RemainIntegral are ints, so fractional points cannot be
        /// held.
        /// </summary>
        public int Integral { get; set; } // int
        public int BalanceIntegral { get; set; } // int
        public string SourceSystemId { get; set; } // string
        public string SourceSystemName { get; set; } // string
        public string Remark { get; set; } // string
        public string TraceId { get; set; } // string
        public int RemainIntegral { get; set; } // int
        public string MemberType { get; set; } // string
        public string SystemId { get; set; } // string
        public string SystemName { get; set; } // string
        public long StatusId { get; set; } // long
        public string StatusName { get; set; } // string
        public DateTime? CreationTime { get; set; } // DateTime?
        public DateTime? DisableTime { get; set; } // DateTime?
        public DateTime? SyncTime { get; set; } // DateTime?
    }

    /// <summary>
    /// 积分概况
    /// </summary>
    public class MemberIntegralDto
    {
        public string Id { get; set; } // string
        public string MemberId { get; set; } // string
        public string MemberName { get; set; } // string
        public string MemberAccount { get; set; } // string
        public string UserCode { get; set; } // string
        public string UserAccount { get; set; } // string
        public string DistributorContractSapCode { get; set; } // string
        public string DistributorContractName { get; set; } // string
        public string MemberType { get; set; } // string
        public string SystemId { get; set; } // string
        public string SystemName { get; set; } // string
        /// <summary>
        /// The four totals are independent ints; no sum or difference among them is enforced here.
        /// </summary>
        public int TotalIntegral { get; set; } // int
        public int ConsumptionIntegral { get; set; } // int
        public int ExpireIntegral { get; set; } // int
        public int RemainIntegral { get; set; } // int
        public DateTime? CreationTime { get; set; } // DateTime?
        public string CreatorId { get; set; } // string
        public DateTime? LastModificationTime { get; set; } // DateTime?
    }

}
