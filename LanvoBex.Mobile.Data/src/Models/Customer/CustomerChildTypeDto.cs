/*
 * A customer child-type lookup node that exposes its own nested sub-type list as ICustomerNode
 * children, and yields null when that list is null.
 */
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    public class CustomerChildTypeDto : BaseLookUpDto,ICustomerNode
    {
        /// <summary>
        /// 客户小类
        /// </summary>
        public List<CustomerChildTypeDto> CustomerTinyTypeInfo { get; set; }

        public List<ICustomerNode> Children => CustomerTinyTypeInfo?.Cast<ICustomerNode>().ToList();
    }
}
