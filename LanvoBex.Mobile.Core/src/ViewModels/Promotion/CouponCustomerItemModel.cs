/*
 * Builds a display row for a customer in coupon screens from one of three customer DTOs. Each
 * constructor copies the identity, photo and address fields and turns type and channel codes into
 * icon keys, but each does its own mapping, so what gets filled depends on the source. Only the
 * CouponCustomerItemDto overload sets coordinates, and the CustomerFbDetailDto overload sets no
 * tags and no TypeTag. Distance is the only member that raises change notification, so it can be
 * assigned after the row is shown. Tags is a plain list that the constructors fill.
 */
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Promotion;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Stores;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Core.ViewModels.Promotion
{
    public class CouponCustomerItemModel : NotificationObject
    {
        #region Properies

        /// <summary>
        /// Filled only inside constructors. A model made with the parameterless constructor shows
        /// no tags.
        /// </summary>
        public List<string> Tags { get; } = new List<string>();

        double? _distance;

        #endregion

        #region Constructors

        public CouponCustomerItemModel() { }

        public CouponCustomerItemModel(CustomerCpDto customer)
        {
            Id = customer.Id;
            Name = customer.Name;
            Code = customer.Code;
            // Takes the URL of the first photo. A null or empty photo collection leaves Image
            // null.
            Image = customer.CustomerPhotos?.FirstOrDefault()?.PhotoPathUrl;
            Address = customer.Address;
            CustomerType = customer.CustTypeName;
            // A customer flagged IsFromZalnotix gets ICON_FENG before any channel tag, so that tag
            // comes first in Tags.
            if (customer.IsFromZalnotix)
            {
                Tags.Add("ICON_FENG");
            }

            // Channel codes are matched as strings here. A code that is not listed adds no channel
            // tag.
            switch (customer.CustChannelTypeCode)
            {
                case "17678": // 现代渠道
                    Tags.Add("ICON_CHANNEL_MORDEN");
                    break;
                case "17681": //线上业务
                    Tags.Add("ICON_CHANNEL_ONLINE");
                    break;
                case "17680": //特殊渠道
                    Tags.Add("ICON_CHANNEL_SEPCIAL");
                    break;
                case "17679": //传统渠道
                    Tags.Add("ICON_CHANNEL_TRANDITION");
                    break;
            }

            // This uses the same id-to-key mapping as GetTypeTag. An id that is not listed, such
            // as 1000, leaves TypeTag null.
            switch (customer.CustTypeId)
            {
                case 1019:
                    TypeTag = "ICON_CP_CUSTOMER_NATIONAL";
                    break;
                case 1020:
                    TypeTag = "ICON_CP_CUSTOMER_REGION";
                    break;
                case 1025:
                    TypeTag = "ICON_CP_CUSTOMER_A";
                    break;
                case 1026:
                    TypeTag = "ICON_CP_CUSTOMER_B";
                    break;
                case 1027:
                    TypeTag = "ICON_CP_CUSTOMER_C";
                    break;
                case 1028:
                    TypeTag = "ICON_CP_CUSTOMER_L";
                    break;
                case 1037:
                    TypeTag = "ICON_CP_CUSTOMER_BRANCH";
                    break;
                case 1045:
                    TypeTag = "ICON_CP_CUSTOMER_WHOLESALE";
                    break;
                case 1071:
                    TypeTag = "ICON_CP_CUSTOMER_KEY";
                    break;
                case 1081:
                    TypeTag = "ICON_CP_CUSTOMER_FOOD";
                    break;
                default: break;
            }

        }

        /// <summary>
        /// Id is read through the CustomerFbUpdateDto view and the other fields through the
        /// CustomerFbCreateDto view of the same object. The argument must be an instance of both
        /// types, or an `as` cast yields null and the member access throws.
        /// </summary>
        public CouponCustomerItemModel(CustomerFbDetailDto customer)
        {
            Id = (customer as CustomerFbUpdateDto).Id;
            Name = (customer as CustomerFbCreateDto).Name;
            Code = (customer as CustomerFbCreateDto).Code;
            Image = (customer as CustomerFbCreateDto).CustomerPhotos?.FirstOrDefault()?.PhotoPathUrl;
            Address = (customer as CustomerFbCreateDto).Address;
            CustomerType = customer.CustTypeName;
        }

        public CouponCustomerItemModel(CouponCustomerItemDto customer)
        {
            Id = customer.Id;
            Name = customer.Name;
            Code = customer.Code;
            Image = customer.FullPhotoPath;
            Address = customer.CustAddr;
            CustomerType = customer.CustTypeName;
            // Coordinates are copied only here. The other constructors leave Latitude and
            // Longitude null.
            Latitude = customer.Latitude;
            Longitude = customer.Longitude;
            TypeTag = GetTypeTag(customer.CustTypeId);
            // Numeric channel ids map to the same keys that the string codes use in the
            // CustomerCpDto overload. For example, id 2 gives ICON_CHANNEL_MORDEN, the same as
            // code "17678". Any other id adds no tag.
            switch (customer.CustChannelTypeId)
            {
                case 1:
                    Tags.Add("ICON_CHANNEL_TRANDITION");
                    break;
                case 2:
                    Tags.Add("ICON_CHANNEL_MORDEN");
                    break;
                case 3:
                    Tags.Add("ICON_CHANNEL_ONLINE");
                    break;
                case 4:
                    Tags.Add("ICON_CHANNEL_SEPCIAL");
                    break;
                default: break;
            }
        }
        #endregion


        #region CouponCustomer

        /// <summary>
        /// 客户ID
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 客户编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 头像图片地址
        /// </summary>
        public string Image { get; set; }

        /// <summary>
        ///  客户地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 客户类型标签
        /// </summary>
        public string TypeTag { get; set; }

        /// <summary>
        /// 距离
        /// </summary>
        public double? Distance
        {
            get => _distance;
            // Raises change notification through SetProperty, so a distance computed after display
            // reaches the bound view.
            set => SetProperty(ref _distance, value);
        }

        public string CustomerType { get; set; }

        public double? Longitude { get; set; }

        public double? Latitude { get; set; }

        #endregion
        #region Methods


        /// <summary>
        /// Maps a customer type id to its icon key. Ids outside the ten listed fall to default,
        /// which is null for string. For example, 1020 gives ICON_CP_CUSTOMER_REGION and 5 gives
        /// null.
        /// </summary>
        private string GetTypeTag(long custTypeId) => custTypeId switch
        {
            1019 => "ICON_CP_CUSTOMER_NATIONAL",
            1020 => "ICON_CP_CUSTOMER_REGION",
            1025 => "ICON_CP_CUSTOMER_A",
            1026 => "ICON_CP_CUSTOMER_B",
            1027 => "ICON_CP_CUSTOMER_C",
            1028 => "ICON_CP_CUSTOMER_L",
            1037 => "ICON_CP_CUSTOMER_BRANCH",
            1045 => "ICON_CP_CUSTOMER_WHOLESALE",
            1071 => "ICON_CP_CUSTOMER_KEY",
            1081 => "ICON_CP_CUSTOMER_FOOD",
            _ => default,

        };
        #endregion
    }
}
