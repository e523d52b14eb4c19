/*
 * Asks for product attributes of one kind, chosen by an int, for the given company ids.
 */
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Request.Product
{
    public class ProductAttributeQueryDto
    {
        // 0是货品线 1是属性目录
        public int ProductAttributeEnum { get; set; }

        public List<long> CompanyIds { get; set; }
    }
}
