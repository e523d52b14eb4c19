using System.Collections.Generic;
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Data.Models.Kv.OriginalResult
{
    /// <summary>
    /// 客户销量填写内容
    /// </summary>
    public class SaleInfoDto
    {
        public List<SaleInfoField> DynamicFieldsInfo { get; set; }
        public List<CustomerPhotoDto> Photos { get; set; }
    }
}
