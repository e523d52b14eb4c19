/*
 * Customer activity search by location, customer name or code, date range, product line,
 * store-visit flag and check status.
 */
using LanvoBex.Mobile.Data.Enums;
using System;

namespace LanvoBex.Mobile.Data.Request.Sfa
{
    public class CustActivityQueryDto
    {
        public decimal? Longitude { get; set; }

        public decimal? Latitude { get; set; }

        public string CustNameOrCode { get; set; }

        public DateTime? BeginDate { get; set; }

        public DateTime? EndDate { get; set; }

        public long? ProdLineId { get; set; }

        /// <summary>
        /// IsResetSelect is the only member with a default, true. Every other filter starts as
        /// null.
        /// </summary>
        public bool? IsResetSelect { get; set; } = true;

        public bool? IsToStore { get; set; }

        public ActivityCheckStatusEnum? ActivityCheckStatus { get; set; }

    }
}
