using System.Collections.Generic;
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Data.Models.Kv.OriginalResult
{
    /// <summary>
    /// 客户销量填写字段及已有照片
    /// </summary>
    public class OriginalSaleWriteFieldDto
    {
        public List<OriginalSaleWriteField> KACustSales { get; set; }
        public List<CustomerPhotoDto> Photos { get; set; }
    }
}
