/*
 * Splits customer business items into two independently set lists; either may be null when absent
 * from the payload.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    public class CustomerBusinessItemCollectionDto
    {
        //  一批的列表
        public List<CustomerBusinessItemDto> FirstTradeItemList { get; set; }

        //  二批的列表
        public List<CustomerBusinessItemDto> SecondTradeItemList { get; set; }
    }
}
