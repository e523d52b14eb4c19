using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// 客户类型下的小类，含其细类
    /// </summary>
    public class CustomerSmallTypeModel
    {
        public long CustomerSmallTypeId { get; set; }

        public string CustomerSmallTypeName { get; set; }

        public List<CustomerTinyTypeModel> CustomerTinyTypeList { get; set; }
    }
}
