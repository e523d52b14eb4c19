/*
 * Holds the on-site check form for one customer. Apply loads the first saved check from a
 * MisControlCustomerDto. The setters keep the answers consistent and keep the counts non-negative.
 * CheckFilled validates the form and GenerateSubmit builds the DTO to send. When the store is
 * marked as not existing, both skip every other answer.
 */
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using System;
using System.Linq;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Models.Customer.Cp
{
    public class MisControlVisitModel : NotificationObject
    {
        /// <summary>
        /// Defaults stand until Apply finds a saved check: the store exists, sells grain oil and
        /// sells Welnoto products.
        /// </summary>
        private bool _isExists = true;
        private string _stationName;
        private bool _isSaleGrainOil = true;
        private bool? _isSaleWelnotoProducts = true;
        private int? _skuCount;
        private string _purchaseChannelName;
        private string _competitorProducts;
        private int? _purchaseTimesMonthly;
        private int? _oilSaleVolumeMonthly;
        private string _unCoverReason;
        private MisControlSourceType _sourceType;
        private bool _isSourceFromWelnoto;

        public ObservableRangeCollection<MisControlCustomerPhotoDto> Photos { get; } = new ObservableRangeCollection<MisControlCustomerPhotoDto>();

        public bool IsExists
        {
            get => _isExists;
            set => SetProperty(ref _isExists, value);
        }
        public string StationName
        {
            get => _stationName;
            set => SetProperty(ref _stationName, value);
        }
        public string StationId { get; set; }

        public bool IsSaleGrainOil
        {
            get => _isSaleGrainOil;
            set
            {
                SetProperty(ref _isSaleGrainOil, value);
                // Turning grain oil on forces the Welnoto answer to true, and turning it off
                // clears the answer to null.
                IsSaleWelnotoProducts = value ? true : (bool?)null;
            }
        }

        public bool? IsSaleWelnotoProducts
        {
            get => _isSaleWelnotoProducts;
            set
            {
                SetProperty(ref _isSaleWelnotoProducts, value);
            }
        }

        public int? SKUCount
        {
            get => _skuCount;
            set => SetProperty(ref _skuCount, ToNonNegative(value));
        }

        public string PurchaseChannelName
        {
            get => _purchaseChannelName;
            set => SetProperty(ref _purchaseChannelName, value);
        }
        public string PurchaseChannelId { get; set; }

        public string CompetitorProducts
        {
            get => _competitorProducts;
            set => SetProperty(ref _competitorProducts, value);
        }

        public int? PurchaseTimesMonthly
        {
            get => _purchaseTimesMonthly;
            set => SetProperty(ref _purchaseTimesMonthly, ToNonNegative(value));
        }
        public int? OilSaleVolumeMonthly
        {
            get => _oilSaleVolumeMonthly;
            set => SetProperty(ref _oilSaleVolumeMonthly, ToNonNegative(value));
        }
        /// <summary>
        /// Flips the sign rather than rejecting the value: -5 becomes 5, and null stays null.
        /// </summary>
        private int? ToNonNegative(int? num) => num < 0 ? Math.Abs(num.Value) : num;

        public string UnCoverReason
        {
            get => _unCoverReason;
            set => SetProperty(ref _unCoverReason, value);
        }
        public MisControlSourceType SourceType
        {
            get => _sourceType;
            set => SetProperty(ref _sourceType, value);
        }
        public bool IsSourceFromWelnoto => SourceType == MisControlSourceType.Welnoto;

        public long? CustId { get; set; }
        /// <summary>
        /// Both are read fresh on each access, so the time shown is the time of the read.
        /// </summary>
        public string VerificationPerson => PreferenceService.Name;
        public DateTime VerificationTime => DateTime.Now;

        public MisControlVisitModel Apply(MisControlCustomerDto customer)
        {
            CustId = customer.Id;
            // Only the first saved check is used; without one, only CustId changes and the
            // defaults remain.
            var check = customer.AmapCustomerChecks?.FirstOrDefault();
            if (check == null)
            {
                return this;
            }
            IsExists = check.IsExist ?? true;
            StationName = check.CustTypeName;
            StationId = check.CustTypeId;
            IsSaleGrainOil = check.IsSeleGrainAndOil ?? true;
            // Must come after IsSaleGrainOil, whose setter overwrites this value; swapping the two
            // would lose the saved answer.
            IsSaleWelnotoProducts = check.IsSaleWelnotoProd;
            SKUCount = check.WelnotoSkuCount;
            PurchaseChannelName = check.PurchaseChannelName;
            PurchaseChannelId = check.PurchaseChannel;
            CompetitorProducts = check.Competitors;
            PurchaseTimesMonthly = check.OilMonthlyPurchase;
            OilSaleVolumeMonthly = check.OilMonthlySale;
            UnCoverReason = check.UnctrlReason;
            SourceType = customer.SourceSysType;
            // IsSourceFromWelnoto is derived from SourceType and has no notification of its own.
            RaisePropertyChanged(nameof(IsSourceFromWelnoto));

            return this;
        }

        public SubmitMisControlCustomerCheckDto GenerateSubmit()
        {
            var dto = new SubmitMisControlCustomerCheckDto()
            {
                IsExist = IsExists,
                AmapCustId = CustId
            };
            // A store that does not exist sends only its existence flag and id.
            if (!IsExists)
            {
                return dto;
            }

            dto.CustTypeId = StationId;
            dto.IsSeleGrainAndOil = IsSaleGrainOil;
            dto.IsSaleWelnotoProd = IsSaleWelnotoProducts;
            // The SKU count is sent only when the Welnoto answer is true, so a stale count is
            // dropped for false or null.
            dto.WelnotoSkuCount = IsSaleWelnotoProducts == true ? SKUCount : null;
            dto.Competitors = CompetitorProducts;
            dto.OilMonthlyPurchase = PurchaseTimesMonthly;
            dto.OilMonthlySale = OilSaleVolumeMonthly;
            dto.UnctrlReason = UnCoverReason;

            return dto;
        }

        /// <summary>
        /// Only the outlet type is required, and only when the store exists.
        /// </summary>
        public bool CheckFilled(out string message)
        {
            message = null;
            if (!IsExists)
            {
                return true;
            }
            if (string.IsNullOrEmpty(StationId))
            {
                message = "请选择网点类型";
                return false;
            }

            return true;
        }
    }
}
