/*
 * Carries one customer's full detail as JSON, nesting extension, contact, employee, photo, credit,
 * address, type and related-customer data. The JsonProperty attributes fix the camel-case keys
 * used for the branch, address and type objects. The members at the end add computed aliases:
 * CustomerName, CustomerCode, CustomerId and ChannelTypeId are read from other fields and have no
 * setters. Alongside them sit flags and ids such as IsValid and IgnoreValidation, which start with
 * fixed defaults.
 */
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer.Employ;
using LanvoBex.Mobile.Data.Models.Customer.Fb;
using LanvoBex.Mobile.Data.Models.Customer.Zalnotix;
using LanvoBex.Mobile.Data.Shared.Customer;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Data.Models.Customer
{
	/// <summary>
	/// 客户详情
	/// </summary>
	public class CustomerDetailDto : IBusinessCustomerDto
	{
		public long Id { get; set; }

		public string Code { get; set; }

		public string Name { get; set; }

		public long BussLineId { get; set; }

		public long CustChannelTypeId { get; set; }


		public long CustTypeId { get; set; }

		public long PriceSetId { get; set; }
		/// <summary>
		/// A2对应的AMap Poi ID
		/// </summary>
		public string AMapPoiId { get; set; }

		public string UnAssReason { get; set; }

		public string UnAssRemark { get; set; }

		public long CompBranchId { get; set; }

		public long DistributorId { get; set; }

		public long DistributorContractId { get; set; }

		public long CompanyId { get; set; }

		public bool IsWelnoto { get; set; }

		public string Remark { get; set; }

		[JsonProperty("compBranchInfo")]
		public BranchLookupDto CompBranchInfo { get; set; }

		/// <summary>
		/// Nullable, unlike the long CustTypeId, so a sub-type missing from the JSON stays null
		/// instead of reading as 0.
		/// </summary>
		public long? CustSmallTypeId { get; set; }
		public long? CustTinyTypeId { get; set; }
		public DateTime CreateTime { get; set; }

		public DateTime ModifyTime { get; set; }

		public string PublicPriceSetName { get; set; }

		public long? PublicPriceSetId { get; set; }

		public Customerext CustomerExt { get; set; }
		public List<Custcontact> CustContact { get; set; }

		/// <summary>
		/// 员工列表
		/// </summary>
		public List<CustomerEmployeeRelDto> CustomerEmployeesRel { get; set; }

		/// <summary>
		/// 照片
		/// </summary>
		public List<CustomerPhotoDto> CustomerPhotos { get; set; }

		/// <summary>
		/// 授信信息
		/// </summary>
		public CustomerCreditDto CustomerCredit { get; set; }

		public List<long> Ids { get; set; }
		public long SourceSysTypeId { get; set; }

		public long? SaleLineId { get; set; }

		public string SaleLineName { get; set; }

		/// <summary>
		///丰厨企业信息
		/// </summary>
		public List<ZalnotixCustomer> MobileFCCustomers { get; set; }

		/// <summary>
		///丰厨帐户信息
		/// </summary>
		public CustomerFbExtDto CustomerFbExt { get; set; }

		/// <summary>
		/// 是否来自丰厨客户
		/// </summary>
		public bool IsFromZalnotix => MobileFCCustomers?.Any() ?? false;

		/// <summary>
		/// 包含下级客户价格体系集合
		/// </summary>
		public List<CustomerConsuming> CustomerConsumings { get; set; }

		[JsonProperty("addressInfo")]
		public AddressInfo AddressInfo { get; set; }

		[JsonProperty("customerTypeInfo")]
		public CustomerTypeLookUpDto CustomerTypeInfo { get; set; }
		/// <summary>
		/// NType客户集合
		/// </summary>
		public List<DalviTorTerminalInfo> CustomerDalviTorCustomerRel { get; set; }

		/// <summary>
		/// NType客户
		/// </summary>
		public long? PoolId { get; set; }
		#region 临时用
		/// <summary>
		/// Prefers CustomerExt.PinCode and falls back to Name when CustomerExt is null or its
		/// PinCode is null or empty; for example, PinCode "" with Name "A" gives "A". JsonIgnore
		/// keeps this derived value out of serialized output.
		/// </summary>
		[JsonIgnore]
		public string CustomerName
		{
			get
			{
				var customerName = CustomerExt?.PinCode;
				if (string.IsNullOrEmpty(customerName))
				{
					return this.Name;
				}
				return customerName;
			}
		}

		/// <summary>
		/// Read-only alias of Code, also kept out of JSON by JsonIgnore.
		/// </summary>
		[JsonIgnore]
		public string CustomerCode => Code;

		/// <summary>
		/// Alias of Id with no JsonIgnore, so it is still written during serialization, but having
		/// no setter it takes no value from incoming JSON.
		/// </summary>
		public long CustomerId => Id;

		public long ChannelTypeId => CustChannelTypeId;

		public bool? IsDistribution { get; set; }
		public bool? IsSubsidiaryCust { get; set; }
		public long? ParentCustId { get; set; }
		public string UniqueId { get; set; }
		public string SaleType { get; set; }
		public string ErrorMsg { get; set; }
		/// <summary>
		/// Initialized to true, and IgnoreValidation to false, so instances built in code or
		/// deserialized without these keys start valid with IgnoreValidation off.
		/// </summary>
		public bool IsValid { get; set; } = true;
		public bool IgnoreValidation { get; set; } = false;
		public bool IsShopReview { get; set; }
		public long StdCustId { get; set; }
		#endregion
	}
}
