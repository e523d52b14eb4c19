/*
 * Filters controlled customers by name, check statuses, type codes, a creation-time range, a
 * checked flag, position, AmapRegionIds, standard market, AmapOrgId and AmapCustTypeIds.
 */
using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Data.Request.Customer.Cp
{
    public class MisControlCustomerQueryDto
    {
        public MisControlCustomerQueryDto()
        {
        }

        public string Name { get; set; }

        public List<AmapCustomerCheckStatusEnum> CheckStatus { get; set; }

        public List<string> TypeCodes { get; set; }

        /// <summary>
        /// Either end of the creation-time range may be null.
        /// </summary>
        public DateTime? CreateTimeBegin { get; set; }

        public DateTime? CreateTimeEnd { get; set; }

        /// <summary>
        /// 是否已核实
        /// </summary>
        public bool? IsChecked { get; set; }

        public double? Longitude { get; set; }

        public double? Latitude { get; set; }

        /// <summary>
        /// Starts as an empty list, unlike the other lists, which stay null until set.
        /// </summary>
        public List<long> AmapRegionIds { get; set; } = new List<long>();

        public long? StandardMarketId { get; set; }

        public long? AmapOrgId { get; set; }

        public List<long> AmapCustTypeIds { get; set; }
    }
}
