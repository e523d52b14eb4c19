/*
 * Holds one business line; Children exposes its channel types as generic nodes, so the lookup tree
 * can be descended level by level.
 */
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Data.Models.Customer
{
	/// <summary>
	/// 业务线查询结果
	/// </summary>
	public class BusinessLineLookUpDto : BaseLookUpDto, ICustomerNode
	{
		/// <summary>
		/// 客户渠道信息
		/// </summary>
		public List<CustomerChannelTypeLookUpDto> ChannelTypeInfos { get; set; }

		/// <summary>
		/// Builds a new list on every read; null when ChannelTypeInfos is null.
		/// </summary>
		public List<ICustomerNode> Children => ChannelTypeInfos?.Cast<ICustomerNode>().ToList();
	}
}
