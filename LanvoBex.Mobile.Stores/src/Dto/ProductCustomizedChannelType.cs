using System.Collections.Generic;

namespace LanvoBex.Mobile.Stores.Dto
{
    /// <summary>
    /// 产品按业务线分组的定制渠道类型编码
    /// </summary>
    public class ProductCustomizedChannelType
    {
        public string ProdSapCode { get; set; }

        public List<string> BL001 { get; set; }

        public List<string> BL002 { get; set; }

        public List<string> All { get; set; }
    }
}
