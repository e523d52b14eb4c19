using System;

namespace LanvoBex.Mobile.Data.Shared.Customer
{
    /// <summary>
    /// 客户开票信息
    /// </summary>
    public class CustomerBillingInfo
    {
        public DateTime? BillingDate { get; set; }

        public decimal PaymentDays { get; set; }

        public string LastPrice { get; set; }

        /// <summary>
        /// 开票地址是否与门店相同
        /// </summary>
        public bool IsAddressSameAsOutlets { get; set; }
    }
}
