/*
 * One planned customer visit for a day, with the organisation, distributor, employee, customer,
 * channel, sale and business line, status, position, photo, and sign-in and sign-out times.
 */
namespace LanvoBex.Mobile.Data.Models.VisitPlan
{
    using global::System;

    using LanvoBex.Mobile.Data.Enums;

    public class VisitPlanItemDto
    {
        /// <summary>
        /// PlanId and EmployeeId are strings while the other ids are longs, so comparing them with
        /// numeric ids needs a conversion.
        /// </summary>
        public string PlanId { get; set; }

        public long OrgId { get; set; }

        public string OrgName { get; set; }

        public long DistributorId { get; set; }

        public string DistributorName { get; set; }

        public string EmployeeId { get; set; }

        public string EmployeeName { get; set; }

        public long CustId { get; set; }

        public string CustName { get; set; }

        public string CustCode { get; set; }

        public string CustAddress { get; set; }

        /// <summary>
        /// 客户渠道(用于客户签到)
        /// </summary>
        public AllChannelType CustChannelTypeId { get; set; }

        /// <summary>
        /// CustChannelTypeId above is typed as the AllChannelType enum despite its Id suffix, and
        /// CustChannelTypeName is separate display text.
        /// </summary>
        public string CustChannelTypeName { get; set; }

        public long CustTypeId { get; set; }

        public string CustTypeName { get; set; }

        public DateTime VisitDay { get; set; }

        public long SaleLineId { get; set; }

        public string SaleLineName { get; set; }

        public string VisitPlanName { get; set; }

        public long Status { get; set; }

        public string StatusName { get; set; }

        /// <summary>
        /// Longitude and Latitude are non-nullable doubles, so an unknown position reads 0.
        /// </summary>
        public double Longitude { get; set; }

        public double Latitude { get; set; }

        public long BussLineId { get; set; }

        public string BussLineName { get; set; }

        public string CustPhotoKey { get; set; }

        public string CustPhotoUrl { get; set; }

        /// <summary>
        /// 客户签到时间
        /// </summary>
        public DateTime? SignInTime { get; set; }

        /// <summary>
        /// 客户签退时间
        /// </summary>
        public DateTime? SignOutTime { get; set; }

        /// <summary>
        /// VisitTime is a long here, unlike the double and DateTime forms used in the visit summary
        /// models.
        /// </summary>
        public long VisitTime { get; set; }

        public long StdCustId { get; set; }
    }
}
