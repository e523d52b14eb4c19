using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.BaseData
{
    /// <summary>
    /// 销售类型列表
    /// </summary>
    public class SaleTypeRetDto
    {
        public List<SaleTypeDto> Items { get; set; }
    }
}
