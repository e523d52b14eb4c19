/*
 * Holds a customer's detailed address text and its map position, filled from a map pick or from
 * one of two customer record types and later written back into either. AddressText raises change
 * notifications through SetProperty, but AddressInfo does not. The Put methods copy whatever state
 * is current, so a Set call normally comes first.
 */
using LanvoBex.Mobile.Data.Models.Customer.Subsidiary;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.KeyAccount.Commerce;
using LanvoBex.Mobile.Data.Shared.Customer;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Kv;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary
{
    public class CustomerAddressModel : NotificationObject
    {
        private string _addressText;
        /// <summary>
        /// 详细地址
        /// </summary>
        public string AddressText
        {
            get => _addressText;
            private set
            {
                SetProperty(ref _addressText, value);
            }
        }
        /// <summary>
        /// 地图位置
        /// </summary>
        public AddressInfo AddressInfo { get; set; }

        /// <summary>
        /// 地图选点定位之后
        /// </summary>
        /// <param name="location"></param>
        public void SetFromMapLocationInfo(AMapLocationInfo location)
        {
            // A null location leaves both the earlier AddressInfo and AddressText unchanged.
            if (location == null)
            {
                return;
            }
            // A new AddressInfo is built that carries only the address and the two coordinates
            // from the location.
            AddressInfo = new AddressInfo
            {
                Address = location.Address,
                Latitude = location.Latitude,
                Longitude = location.Longitude
            };
            AddressText = location.Address;
        }
        /// <summary>
        /// 获取立即下单参数数据来自营业所到家客户
        /// </summary>
        /// <param name="customer"></param>
        public void SetFromSubsidiaryCustomer(SubsidiaryCustomerDto customer)
        {
            // A null customer or a null AddressInfo sets both properties to null, which clears any
            // earlier values.
            AddressInfo = customer?.AddressInfo;
            AddressText = customer?.AddressInfo?.Address;
        }
        public void SetFromCommerceCustomer(CommerceCustomerDto customer)
        {
            AddressInfo = customer.GetCommerceAddressInfo();
            // The shown text comes from CustAddress, not from the AddressInfo that
            // GetCommerceAddressInfo returns, so the two can differ.
            AddressText = customer?.CustAddress;
        }
        public void PutAddressInfoIntoSubsidiaryCustomer(SubsidiaryCustomerDto customer)
        {
            customer.AddressInfo = AddressInfo;
            // The address text goes onto the main contact, while the coordinates go onto
            // CustomerExt.
            customer.GetMainCustContact().Address = AddressText;
            customer.CustomerExt.Latitude = AddressInfo.Latitude;
            customer.CustomerExt.Longitude = AddressInfo.Longitude;
        }
        public void PutAddressInfoIntoCommerceCustomer(CommerceCustomerDto customer)
        {
            // Because of the null-conditional access, all three commerce fields become null when
            // no AddressInfo is set.
            customer.CustAddress = AddressInfo?.Address;
            customer.Latitude = AddressInfo?.Latitude;
            customer.Longitude = AddressInfo?.Longitude;
        }
    }
}
