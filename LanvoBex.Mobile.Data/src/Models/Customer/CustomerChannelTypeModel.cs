using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// 户头下的渠道类型，含其客户类型
    /// </summary>
    public class CustomerChannelTypeModel
    {
        public long CustChannelTypeId { get; set; }

        public string CustChannelTypeName { get; set; }

        public List<CustomerTypeModel> CustomerTypeList { get; set; }
    }
}
