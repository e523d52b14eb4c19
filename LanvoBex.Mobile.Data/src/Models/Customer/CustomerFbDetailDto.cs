/*
 * Extends the update payload with display data for one customer: names and codes for branch,
 * business line, channel, type, group, small type, region and price set, plus distributor links,
 * timestamps and a geohash. Inheriting CustomerFbUpdateDto means it also carries every create and
 * update field.
 */
using System;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    public class CustomerFbDetailDto : CustomerFbUpdateDto
    {
        public long DistributorContractId { get; set; }

        public long DistributorId { get; set; }

        public string BranchName { get; set; }

        public string BussLineName { get; set; }

        public string CustChannelTypeName { get; set; }

        public string CustChannelTypeCode { get; set; }

        public string CustTypeName { get; set; }

        public string CustGroupName { get; set; }

        public string CustTypeCode { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime ModifyTime { get; set; }

        public string RegionName { get; set; }

        public string RegionFullPath { get; set; }

        public string PriceSetName { get; set; }

        public string GeoHashCode { get; set; }

        public string CustSmallTypeName { get; set; }
    }
}
