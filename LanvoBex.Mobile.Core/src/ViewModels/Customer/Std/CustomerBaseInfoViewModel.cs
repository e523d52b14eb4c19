/*
 * Holds a standard customer's form state as bindable properties and checks it with a
 * FluentValidation validator. Each displayed value is a property that writes its private backing
 * field through SetProperty, inherited from NotificationObject, while the Id and code values are
 * plain auto-properties. The validator reads the finished model and fails it only when Latitude or
 * Longitude is null. It does not look at any other field.
 */
using FluentValidation;
using LanvoBex.Mobile.Service;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Std
{
    /// <summary>
    /// Bindable form state for a standard customer; the Id fields have no change notification
    /// because only the names are shown.
    /// </summary>
    public class CustomerBaseInfoViewModel : NotificationObject
    {
        /// <summary>
        /// Nothing here links each Id to its display name, so code that sets RegionId, CustTypeId
        /// and the others must also set the matching name property, or the two will disagree.
        /// </summary>
        public long RegionId { get; set; }
        public long CustChannelTypeId { get; set; }
        public string CustChannelTypeCode { get; set; }
        public long CustTypeId { get; set; }
        public long CustLevelId { get; set; }
        public long CustSystemId { get; set; }

        /// <summary>
        /// Every notifying property below follows the same pattern. Assigning the backing field
        /// directly skips SetProperty, so bindings would not see the new value.
        /// </summary>
        public bool IsWelnoto
        {
            get
            {
                return _isWelnoto;
            }
            set
            {
                SetProperty(ref _isWelnoto, value);
            }
        }

        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        public string Code
        {
            get { return _code; }
            set { SetProperty(ref _code, value); }
        }

        public string CustChannelTypeName
        {
            get { return _custChannelTypeName; }
            set { SetProperty(ref _custChannelTypeName, value); }
        }

        public string CustTypeName
        {
            get { return _custTypeName; }
            set { SetProperty(ref _custTypeName, value); }
        }

        public string CustSystemName
        {
            get { return _custSystemName; }
            set { SetProperty(ref _custSystemName, value); }
        }

        public string CustLevelName
        {
            get { return _custLevelName; }
            set { SetProperty(ref _custLevelName, value); }
        }

        public string Address
        {
            get { return _address; }
            set { SetProperty(ref _address, value); }
        }

        public string RegionName
        {
            get { return _regionName; }
            set { SetProperty(ref _regionName, value); }
        }

        /// <summary>
        /// Setting Latitude or Longitude back to null makes an otherwise valid model fail
        /// validation again.
        /// </summary>
        public double? Latitude
        {
            get { return _latitude; }
            set { SetProperty(ref _latitude, value); }
        }

        public double? Longitude
        {
            get { return _longitude; }
            set { SetProperty(ref _longitude, value); }
        }

        public string Remark
        {
            get { return _remark; }
            set { SetProperty(ref _remark, value); }
        }

        /// <summary>
        /// The decimal? fields start as null, meaning nothing was entered. No rule checks them, so
        /// a negative or zero value passes through exactly as entered.
        /// </summary>
        public decimal? ShopArea
        {
            get
            {
                return _shopArea;
            }
            set { SetProperty(ref _shopArea, value); }
        }

        public decimal? OilShelfCount
        {
            get { return _oilShelfCount; }
            set { SetProperty(ref _oilShelfCount, value); }
        }

        public decimal? OilPromotion
        {
            get { return _oilPromotion; }
            set { SetProperty(ref _oilPromotion, value); }
        }

        /// <summary>
        /// Any integer or null is accepted here. This class gives the numbers no meaning.
        /// </summary>
        public int? IndependentCashier
        {
            get { return _independentCashier; }
            set { SetProperty(ref _independentCashier, value); }
        }

        /// <summary>
        /// Starts as true, unlike every other field here, which starts null or empty.
        /// </summary>
        private bool _isWelnoto = true;
        /// <summary>
        /// The string fields start as null, not empty. Consumers that read Name, Code and the rest
        /// before they are set must handle null.
        /// </summary>
        private string _name;
        private string _code;
        private string _custChannelTypeName;
        private string _custTypeName;
        private string _custSystemName;
        private string _custLevelName;
        private string _address;
        private string _regionName;
        private string _remark;
        /// <summary>
        /// Nullable so "not yet located" stays apart from a real 0,0 position; the validator relies
        /// on that.
        /// </summary>
        private double? _latitude;
        private double? _longitude;
        private decimal? _shopArea;
        private decimal? _oilShelfCount;
        private decimal? _oilPromotion;
        private int? _independentCashier;
    }

    /// <summary>
    /// Only the coordinates are required; an unlocated customer fails here with one message per
    /// missing axis.
    /// </summary>
    public class CustomerBaseInfoViewModelValidator : AbstractValidator<CustomerBaseInfoViewModel>
    {
        /// <summary>
        /// Rules are registered in the constructor, so every new validator instance gets them.
        /// Name, Code, Address and the other fields have no rule, so a model with all of them empty
        /// still passes once both coordinates are set.
        /// </summary>
        public CustomerBaseInfoViewModelValidator()
        {
            // NotNull accepts 0, so only a missing value fails, not an out-of-range one.
            RuleFor(model => model.Latitude).NotNull().WithMessage("纬度不能为空");
            RuleFor(model => model.Longitude).NotNull().WithMessage("经度不能为空");
        }
    }
}
