/*
 * A customer type lookup node that exposes its small types as ICustomerNode children, null when
 * that list is null, so the type tree can be walked through one interface. It also carries the
 * type's wholesale markets.
 */
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// 客户类型
    /// </summary>
    public partial class CustomerTypeLookUpDto : BaseLookUpDto, ICustomerNode
    {
        /// <summary>
        /// 客户小类型
        /// </summary>
        public List<CustomerChildTypeDto> CustomerSmallTypeInfos { get; set; }

        public List<ICustomerNode> Children => CustomerSmallTypeInfos?.Cast<ICustomerNode>().ToList();
        /// <summary>
        /// 批发市场集合
        /// </summary>
        public List<WholesaleMarketDto> WholesaleMarketInfos { get; set; }
    }
}
