using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// 渠道类型下的客户类型，含其小类
    /// </summary>
    public class CustomerTypeModel
    {
        public long CustomerTypeId { get; set; }

        public string CustomerTypeName { get; set; }

        public List<CustomerSmallTypeModel> CustomerSmallTypeList { get; set; }
    }
}
