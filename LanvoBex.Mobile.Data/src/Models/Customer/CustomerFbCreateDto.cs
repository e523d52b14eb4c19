using LanvoBex.Mobile.Data.Enums;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Customer
{

    /// <summary>
    /// The create request body. CustomerFbUpdateDto and CustomerFbDetailDto inherit from it, so a
    /// field added here also appears in the update and detail payloads.
    /// </summary>
    public class CustomerFbCreateDto
    {
        public string Name { get; set; }

        public string Code { get; set; }

        public bool IsWelnoto { get; set; }

        public long CompanyId { get; set; }

        public long BranchId { get; set; }

        public long CustChannelTypeId { get; set; }

        public long CustTypeId { get; set; }

        public long CustGroupId { get; set; }

        public long BussLineId { get; set; }

        public string Remark { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 联系人
        /// </summary>
        public string Contactor { get; set; }

        /// <summary>
        /// 联系电话
        /// </summary>
        public string Telephone { get; set; }

        /// <summary>
        /// 照片信息
        /// </summary>
        public List<CustomerPhotoDto> CustomerPhotos { get; set; }


        public long RegionId { get; set; }

        /// <summary>
        /// 价格体系
        /// </summary>
        public long PriceSetId { get; set; }


        public string SimpleName { get; set; }

        /// <summary>
        /// Nullable decimals, so an absent area or position stays null instead of becoming 0.
        /// CustomerForSelectDto uses non-nullable decimals for the same coordinates.
        /// </summary>
        public decimal? TakeArea { get; set; }

        public decimal? Longitude { get; set; }

        public decimal? Latitude { get; set; }

        /// <summary>
        /// A plain int here, whereas CustomerQueryRetDto reads DalviTorClass as the DalviTor enum.
        /// </summary>
        public int DalviTorClass { get; set; }

        public string ExtRemark { get; set; }

        /// <summary>
        /// Ntype下的子客户集合
        /// </summary>
        public List<CustomerDalviTorCustomerRelDto> CustomerDalviTorCustomerRels { get; set; }

        public long? ParentCustId { get; set; }

        public long? CustSmallTypeId { get; set; }

        public long? CustTinyTypeId { get; set; }

		/// <summary>
		/// 是否专卖店
		/// </summary>
		public bool IsExclusiveShop { get; set; }
		/// <summary>
		/// 是否连锁
		/// </summary>
		public bool IsChain { get; set; }
		/// <summary>
		/// 连锁系统
		/// </summary>
		public long? ChainSystemId { get; set; }
		/// <summary>
		/// 所属批发市场
		/// </summary>
		public long? WholesaleMarketId { get; set; }
		/// <summary>
		/// 客户负责人
		/// </summary>
		public string OwerName { get; set; }
		/// <summary>
		/// 经理编码
		/// </summary>
		public string ManagerCode { get; set; }
		/// <summary>
		/// 客户地址
		/// </summary>
		public List<CustomerAddressDto> CustomerAddresses { get; set; }
        /// <summary>
        /// 员工列表
        /// </summary>
        public List<CustomerEmployeeRelDto> CustomerEmployeesRels { get; set; }

        /// <summary>
        /// 授信信息
        /// </summary>
        public CustomerCreditDto CustomerCredit { get; set; }
		/// <summary>
		/// 餐饮企业类型的客户KA信息
		/// </summary>
		public KaCustomerDto KaCustomer { get; set; }
		/// <summary>
		/// 餐饮企业类型的客户KA的客户信息
		/// </summary>
		public List<KaCustomerConsumerDto> KaCustomerConsumers { get; set; }

		/// <summary>
		/// Defaults to LANVOBEX, and IsDalviTorCust defaults to false, so callers that never set them
		/// still send those values.
		/// </summary>
		public CustomerSourceTypeEnum SourceSysType { get; set; } = CustomerSourceTypeEnum.LANVOBEX;

		public bool IsDalviTorCust { get; set; } = false;
		/// <summary>
		/// NType公海池Id
		/// </summary>
		public long? CustomerPoolId { get; set; }
	}
}
