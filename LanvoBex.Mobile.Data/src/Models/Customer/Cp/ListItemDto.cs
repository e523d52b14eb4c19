/*
 * Flat row model for one customer in a customer list, combining identity, channel and type,
 * location, visit dates, organisation ids, approval and verification state and map-link fields.
 * Most members are plain auto-properties; the one computed member, CustomerTypeId, is a string
 * view over CustTypeId. Nullable fields such as Distance, the coordinates and Status leave room
 * for rows where the value is not known.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer.Employ;
using LanvoBex.Mobile.Data.Models.Customer.Zalnotix;
using LanvoBex.Mobile.Data.Shared.Customer;
using System;

namespace LanvoBex.Mobile.Data.Models.Customer.Cp
{
    public class ListItemDto
    {
        public long Id { get; set; }

        public CpCustomerBusinessType Type { get; set; }

        public long PhotoId { get; set; }

        public string PhotoKey { get; set; }
        public string KeySrcType { get; set; }

        public string PhotoPath { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }

        /// <summary>
        /// Typed as the CpChannelType enum, while CustChannelTypeName carries the matching display
        /// text separately.
        /// </summary>
        public CpChannelType CustChannelTypeId { get; set; }

        public string CustChannelTypeName { get; set; }

        public CpCustomerType CustTypeId { get; set; }
        /// <summary>
        /// Has no storage of its own: the getter and setter go through CustTypeId using
        /// CpCustomerType's explicit conversions to and from string. Setting either property
        /// therefore changes what the other returns, and a string the conversion cannot map behaves
        /// however that conversion handles it.
        /// </summary>
        public string CustomerTypeId
        {
            get
            {
                return (string)CustTypeId;
            }

            set
            {
                CustTypeId = (CpCustomerType)value;
            }
        }
        public string CustTypeName { get; set; }

        public string Address { get; set; }

        public DateTime? DoBillDate { get; set; }
        
        public DateTime? VisitDate { get; set; }
        public DateTime? MyVisitDate { get; set; }

        public string Contactor { get; set; }

        public string TelePhone { get; set; }

        /// <summary>
        /// Nullable, so a row with no computed distance stays distinct from one at zero distance.
        /// </summary>
        public double? Distance { get; set; }

        /// <summary>
        /// Longitude and Latitude are both nullable, so a row may lack coordinates entirely.
        /// </summary>
        public double? Longitude { get; set; }

        public double? Latitude { get; set; }

        public bool HasVisit { get; set; }
        
        public long BranchId { get; set; }
        
        public long DistributorId { get; set; }
        
        public long DistributorContractId { get; set; }
        
        public long CompanyId { get; set; }

        public long CustSystemId { get; set; }

        public long OrgId { get; set; }

        public long RegionId { get; set; }

        public string RegionFullPath { get; set; }

        public bool IsValid { get; set; }

        public string GeoHashCode { get; set; }

        public bool IsGold { get; set; }

        public DateTime? NextPlanVisitDate { get; set; }

        public bool? IsRelFcCust { get; set; }

        /// <summary>
        /// Null means no approval status is set, which is distinct from every CpApproveStatus
        /// value.
        /// </summary>
        public CpApproveStatus? Status { get; set; }

        public bool IsDetailDownloaded { get; set; }

        public EmployeeDto Employoee { get; set; }

        public CustomerContactDto FirstStandardTerminalContact { get; set; }

        public bool IsShop { get; set; }
        
        public long StdCustId { get; set; }

        public int? AmapCustomerStatus { get; set; }

        public string AMapPoiId { get; set; }

        public bool? IsTryAss { get;  set; }

        public string CustomerLableName { get;  set; }

        public int CustomerLable { get;  set; }

        public bool IsAutoCreateFromAmap { get;  set; }

        public bool? IsAmapCompleted { get;  set; }

        public int? VerifyType { get;  set; }

        public int? VerifyStatus { get;  set; }

        public string VerifyRemark { get; set; }

        public string StdCustFarmersMarketAttr { get; set; }

        public string StdCustInvestType { get; set; }

        public string StdCustClassification { get; set; }

        public string StdCustVisitFrequency { get; set; }

        public decimal? QueryCpCustomerListAsync { get; set; }

        public decimal? RennorixCouponAmount { get; set; }

        public bool? IsShopTop { get; set; }
    }
}
