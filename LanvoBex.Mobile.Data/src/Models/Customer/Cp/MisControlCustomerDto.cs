/*
 * Describes one customer found through map data, with its location, region, status, check status
 * and source system, plus nested lists of the checks and photos recorded for it. Status and
 * SourceSysType are non-nullable enums, while CheckStatus and CustOrStdCust may be null. The Name
 * string fields sit beside them to carry display text.
 */
using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.Customer.Cp
{
    public class MisControlCustomerDto
    {
        public string AmapId { get; set; }

        public string Name { get; set; }

        public string Type { get; set; }

        public string TypeCode { get; set; }

        public long? RegionId { get; set; }

        public string Address { get; set; }

        public double? Longitude { get; set; }

        public double? Latitude { get; set; }

        public string GeoHashCode { get; set; }

        public long? StandardMarketId { get; set; }

        public AMapCustomerStatus Status { get; set; }

        public long? Id { get; set; }

        public ControlCustomerTargetType? CustOrStdCust { get; set; }

        public long? OperateUserId { get; set; }

        public DateTime? OperateTime { get; set; }

        public double? Distance { get; set; }

        public bool? IsChecked { get; set; }

        public AmapCustomerCheckStatusEnum? CheckStatus { get; set; }

        public string RegionFullName { get; set; }

        public string RegionFullPath { get; set; }

        public MisControlSourceType SourceSysType { get; set; }

        public string SourceSysTypeName { get; set; }

        /// <summary>
        /// Not initialized here, so this list and AmapCustomerPhotos are null until they are set or
        /// deserialized.
        /// </summary>
        public List<MisControlCheckDto> AmapCustomerChecks { get; set; }

        public List<MisControlCustomerPhotoDto> AmapCustomerPhotos { get; set; }

        public string CustTypeName { get; set; }

        public string StatusName { get; set; }

    }
}
