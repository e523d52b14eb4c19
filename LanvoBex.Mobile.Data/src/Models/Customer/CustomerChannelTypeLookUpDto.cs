/*
 * One channel type node in the customer lookup tree, whose children are its customer types.
 */
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Data.Models.Customer
{
	/// <summary>
	/// 客户渠道类型查询结果
	/// </summary>
	public class CustomerChannelTypeLookUpDto : BaseLookUpDto, ICustomerNode
	{
		/// <summary>
		/// 客户类型信息
		/// </summary>
		public List<CustomerTypeLookUpDto> CustomerTypeInfos { get; set; }

		/// <summary>
		/// Builds a new list on every read; null when CustomerTypeInfos is null.
		/// </summary>
		public List<ICustomerNode> Children => CustomerTypeInfos?.Cast<ICustomerNode>().ToList();
	}
}
