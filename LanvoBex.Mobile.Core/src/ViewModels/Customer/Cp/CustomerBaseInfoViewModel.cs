/*
 * Holds a customer's basic profile for data binding. Names, codes, flags and measurements go
 * through SetProperty and notify bound views. The numeric ids, PriceSetId and ConvertLocationInfo
 * are plain auto-properties that raise nothing when changed. Some backing fields start non-null:
 * the shop measurements and cashier count start at zero and IsWelnoto starts true.
 * IsPublicPriceSetRelated is the only derived value, and the PublicPriceSetId setter keeps it
 * refreshed.
 */
using LanvoBex.Mobile.Core.Services;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Cp
{
    public class CustomerBaseInfoViewModel : NotificationObject
    {
        string _name;
        string _code;
        /// <summary>
        /// These ids are plain auto-properties, so changing them after binding does not update the
        /// view. Only the matching name properties notify.
        /// </summary>
        public long CompanyId { get; set; }
        public long DistributorId { get; set; }        
        public long BranchId { get; set; }    
        string _branchName;
        public long BusinessLineId { get; set; }       
        public long CustChannelTypeId { get; set; }       
        string _custChannelTypeName;
        string _custChannelTypeCode;
        string _businessLineName;
        string _businessLineCode;
        public long CustTypeId { get; set; }        
        public long CustTypeMdpId { get; set; }        
        /// <summary>
        /// Nullable, unlike CustTypeId and the other type ids, which default to 0 when unset.
        /// </summary>
        public long? DefinedTypeId { get; set; }       
        public long CustomerSystemId { get; set; }        
        public long CustomerIndustryId { get; set; }        
        public long RegionId { get; set; }       
        public string RegionFullId { get; set; }    

        /// <summary>
        /// 经销商档案客户归属总部客户
        /// </summary>
        public long? StandardCustomerId { get; set; }
        
        /// <summary>
        /// ReferredBranchId is nullable, while the two ids after it are plain long and read 0 when
        /// unset.
        /// </summary>
        public long? ReferredBranchId { get; set; }       
        public long ProxyDeliveryCustomerId { get; set; } 
        public long SpecChannelDistributorId { get; set; } 
              
        string _standardCustomerName;
        string _standardCustomerCode;
        string _referredBranchName;       
        string _custTypeName;       
        string _definedTypeName;       
        string _customerSystemName;       
        string _customerIndustryName;       
        string _customerIndustryTypeName;
        bool _isValetDelivery;      
        string _proxyDeliveryCustomerName;       
        string _specChannelDistributorName;        
        /// <summary>
        /// These start at 0 rather than null, so a new instance reports zero until a value is
        /// assigned. Assigning null through the property still stores null.
        /// </summary>
        decimal? _shopArea = 0;
        decimal? _oilShelfCount = 0;
        decimal? _oilPromotion = 0;
        int? _independentCashier = 0;
        /// <summary>
        /// Starts true, so a fresh instance reports IsWelnoto as true before any data is loaded.
        /// </summary>
        bool _isWelnoto = true;
        string _regionName;
        /// <summary>
        /// Coordinates stay null until set, so a missing location can be told apart from 0,0.
        /// </summary>
        double? _latitude;
        double? _longitude;
        string _address;
        /// <summary>
        /// Plain auto-property with no change notification, kept separate from Latitude and
        /// Longitude. Nothing in this class syncs the two.
        /// </summary>
        public AMapLocationInfo ConvertLocationInfo { get; set; }
        string _contactor;
        string _telephone;
        string _priceSetName;
        string _publicPriceSetName;
        long? _publicPriceSetId;
        string _remark; 
        string _customerLevelName;
        string _sourceSystemName;

        public string Name { get => _name; set => SetProperty(ref _name, value); }
        public string Code { get => _code; set => SetProperty(ref _code, value); }        
        public string BranchName { get => _branchName; set => SetProperty(ref _branchName, value); }        
        public string CustChannelTypeName { get => _custChannelTypeName; set => SetProperty(ref _custChannelTypeName, value); }        
        public string CustChannelTypeCode { get => _custChannelTypeCode; set => SetProperty(ref _custChannelTypeCode, value); }        
        public string BusinessLineName { get => _businessLineName; set => SetProperty(ref _businessLineName, value); }        
        public string BusinessLineCode { get => _businessLineCode; set => SetProperty(ref _businessLineCode, value); }        
        public string StandardCustomerName { get => _standardCustomerName; set => SetProperty(ref _standardCustomerName, value); }        
        public string StandardCustomerCode { get => _standardCustomerCode; set => SetProperty(ref _standardCustomerCode, value); }        
        public string ReferredBranchName { get => _referredBranchName; set => SetProperty(ref _referredBranchName, value); }        
        public string CustTypeName { get => _custTypeName; set => SetProperty(ref _custTypeName, value); }       
        public string DefinedTypeName { get => _definedTypeName; set => SetProperty(ref _definedTypeName, value); }      
        public string CustomerSystemName { get => _customerSystemName; set => SetProperty(ref _customerSystemName, value); }        
        public string CustomerIndustryName { get => _customerIndustryName; set => SetProperty(ref _customerIndustryName, value); }        
        public string CustomerIndustryTypeName { get => _customerIndustryTypeName; set => SetProperty(ref _customerIndustryTypeName, value); }        
        /// <summary>
        /// Nothing in this class links this flag to ProxyDeliveryCustomerId or
        /// ProxyDeliveryCustomerName, so each must be set on its own.
        /// </summary>
        public bool IsValetDelivery { get => _isValetDelivery; set => SetProperty(ref _isValetDelivery, value); }       
        public string ProxyDeliveryCustomerName { get => _proxyDeliveryCustomerName; set => SetProperty(ref _proxyDeliveryCustomerName, value); }        
        public string SpecChannelDistributorName { get => _specChannelDistributorName; set => SetProperty(ref _specChannelDistributorName, value); }        
        public decimal? ShopArea { get => _shopArea; set => SetProperty(ref _shopArea, value); }        
        public decimal? OilShelfCount { get => _oilShelfCount; set => SetProperty(ref _oilShelfCount, value); }        
        public decimal? OilPromotion { get => _oilPromotion; set => SetProperty(ref _oilPromotion, value); }        
        public int? IndependentCashier { get => _independentCashier; set => SetProperty(ref _independentCashier, value); }        
        public bool IsWelnoto { get => _isWelnoto; set => SetProperty(ref _isWelnoto, value); }        
        public string RegionName { get => _regionName; set => SetProperty(ref _regionName, value); }        
        public double? Latitude { get => _latitude; set => SetProperty(ref _latitude, value); }        
        public double? Longitude { get => _longitude; set => SetProperty(ref _longitude, value); }        
        public string Address { get => _address; set => SetProperty(ref _address, value); }        
        public string Contactor { get => _contactor; set => SetProperty(ref _contactor, value); }        
        public string Telephone { get => _telephone; set => SetProperty(ref _telephone, value); }       
        /// <summary>
        /// Unlike PriceSetName, the id raises no change notification.
        /// </summary>
        public long? PriceSetId { get; set; }        
        public string PriceSetName { get => _priceSetName; set => SetProperty(ref _priceSetName, value); }        
        public string PublicPriceSetName { get => _publicPriceSetName; set => SetProperty(ref _publicPriceSetName, value); }        
        /// <summary>
        /// Both null and 0 count as not related. For example, PublicPriceSetId 42 gives true, while
        /// 0 or null gives false.
        /// </summary>
        public bool IsPublicPriceSetRelated => PublicPriceSetId != null && PublicPriceSetId != 0;
        public long? PublicPriceSetId 
        { 
            get => _publicPriceSetId; 
            set 
            {
                // Writes the field directly instead of going through SetProperty. The only
                // notification raised is for IsPublicPriceSetRelated, which has no backing field
                // and would otherwise never refresh in the view.
                _publicPriceSetId = value;
                RaisePropertyChanged(nameof(IsPublicPriceSetRelated));
            }
        }        
        public string Remark { get => _remark; set => SetProperty(ref _remark, value); }        
        public string CustomerLevelName { get => _customerLevelName; set => SetProperty(ref _customerLevelName, value); }        
        public string SourceSystemName { get => _sourceSystemName; set => SetProperty(ref _sourceSystemName, value); }
    }
}
