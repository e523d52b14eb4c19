using LanvoBex.Mobile.Data.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Data.Models.Sedo
{
	/// <summary>
	/// Read-only view of one order's details. Many properties are renamed from the server's JSON
	/// names via JsonProperty, and the totals, contact split and gift split are derived from the
	/// product list.
	/// </summary>
	public class SedoDetailResult
	{
		/// <summary>
		/// 经销商ID
		/// </summary>
		public long DistributorId { get; set; }
		/// <summary>
		/// 订单编号
		/// </summary>
		[JsonProperty(PropertyName = "BillNo")]
		public string OrderNum { get; set; }
		/// <summary>
		/// 订单日期
		/// </summary>
		[JsonProperty(PropertyName = "DoBillDate")]
		public DateTime OrderDate { get; set; }
		/// <summary>
		/// 订单状态
		/// </summary>
		[JsonProperty(PropertyName = "StatusName")]
		public string StatusText { get; set; }
		/// <summary>
		/// 配送方式
		/// </summary>
		[JsonProperty(PropertyName = "BillTypeSubName")]
		public string BillType { get; set; }
		/// <summary>
		/// 销售类型
		/// </summary>
		[JsonProperty(PropertyName = "SaleTypeName")]
		public string SaleType { get; set; }
		/// <summary>
		/// 订单总金额
		/// </summary>
		[JsonProperty(PropertyName = "TotalAmount")]
		public decimal OrderAmount { get; set; }
		/// <summary>
		/// 订单制单人
		/// </summary>
		[JsonProperty(PropertyName = "CreateUserName")]
		public string OrderMaker { get; set; }
		/// <summary>
		/// 配送方式（字典）
		/// </summary>
		[JsonProperty(PropertyName = "DeliverName")]
		public string DeliverType { get; set; }
		/// <summary>
		/// 配送地址
		/// </summary>
		[JsonProperty(PropertyName = "DeliverAddr")]
		public string DeliverAddress { get; set; }

		/// <summary>
		/// 客户ID
		/// </summary>
		public long CustId { get; set; }
		/// <summary>
		/// 客户名称
		/// </summary>
		public string CustName { get; set; }
		/// <summary>
		/// 备注
		/// </summary>
		public string Remark { get; set; }
		/// <summary>
		/// 审核状态
		/// </summary>
		public int? VerificationStatus { get; set; }

		/// <summary>
		/// 审核状态名称
		/// </summary>
		public string VerificationStatusName { get; set; }
		/// <summary>
		/// 整单折扣金额
		/// </summary>
		public decimal CostDiscountAmount { get; set; }
		/// <summary>
		/// 费用备注
		/// </summary>
		public string CostDiscountRemark { get; set; }

		/// <summary>
		/// 总折扣金额
		/// </summary>
		public decimal TotalCostDiscountAmount => CostDiscountAmount + NormalProducts.Sum(x => x.DiscountAmount);

		/// <summary>
		/// 满减金额
		/// </summary>
		public decimal FullReductionAmount => Products?.Sum(x => x.FullReductionAmount) ?? decimal.Zero;

		/// <summary>
		/// 贵宾券金额
		/// </summary>
		public decimal? CouponAmount { get; set; }

		/// <summary>
		/// 收款记录
		/// </summary>
		public decimal ReceiptAmount { get; set; }

		/// <summary>
		/// 客户业务线
		/// </summary>
		public BusinessLineEnum CustBussLineId { get; set; }

		/// <summary>
		/// 总計通用单位数量
		/// </summary>
		public decimal TotalBaseQuantity
		{
			// Sums base units over ordinary lines and gift lines alike. For example, 12 + 3 on
			// normal lines and 2 on a gift line gives 17.
			get
			{
				// NormalProducts is never null, because it falls back to an empty list, and Sum
				// over an empty set returns 0, so the checks only add an extra pass.
				var normalQty = NormalProducts != null && NormalProducts.Count() > 0 ? NormalProducts.Sum(x => x.BaseUnitQty) : decimal.Zero;
				var giftQty = GiftProducts != null && GiftProducts.Count() > 0 ? GiftProducts.Sum(x => x.BaseUnitQty) : decimal.Zero;
				// Each access rebuilds both filtered lists, so the cost grows with Products on
				// every read.
				return normalQty + giftQty;
			}
		}


		/// <summary>
		/// 配送费
		/// </summary>
		public decimal DeliveryCost { get; set; }
		/// <summary>
		/// 地址信息
		/// </summary>
		public string DeliverContact { get; set; }
		/// <summary>
		/// 地址联系人
		/// </summary>
		public string Contact
		{
			// DeliverContact holds "name-phone". The part before the first hyphen is the contact
			// name; "Li-138" gives "Li".
			get
			{
				// Null or empty contact text gives an empty name instead of an exception.
				if (string.IsNullOrEmpty(DeliverContact))
				{
					return string.Empty;
				}
				// Only the first hyphen counts, so a hyphen inside the phone part stays with the
				// phone.
				var index = DeliverContact.IndexOf("-", StringComparison.OrdinalIgnoreCase);
				if (index > -1)
				{
					var result = DeliverContact.Substring(0, index);
					return result;
				}

				// With no hyphen the whole text is dropped, and the name is returned empty rather
				// than as the full string.
				return string.Empty;
			}
		}

		/// <summary>
		/// Counterpart of Contact. Everything after the first hyphen is the phone; "Li-138-00"
		/// gives "138-00".
		/// </summary>
		public string ContactPhone
		{
			get
			{
				// Null or empty contact text gives an empty phone.
				if (string.IsNullOrEmpty(DeliverContact))
				{
					return string.Empty;
				}
				var index = DeliverContact.IndexOf("-", StringComparison.OrdinalIgnoreCase);
				if (index > -1)
				{
					// The length equals everything after the hyphen. A trailing hyphen gives an
					// empty string, not an exception.
					var result = DeliverContact.Substring(index + 1, DeliverContact.Length - (index + 1));
					return result;
				}

				// Without a hyphen no phone part can be found, so an empty string is returned.
				return string.Empty;
			}
		}

		/// <summary>
		/// 商品数量
		/// </summary>
		public int Count => Products == null ? 0 : Products.Count;

		/// <summary>
		/// 商品
		/// </summary>
		[JsonProperty(PropertyName = "SeDoMobileDetlDtos")]
		public List<SedoOrderDetailViewModel> Products { get; set; }
		/// <summary>
		/// 地址ID
		/// </summary>
		public long AddressId { get; set; }
		/// <summary>
		/// 状态流水
		/// </summary>
		[JsonProperty(PropertyName = "SeDoMobileLogDtos")]
		public List<StatusChangeRecord> StatusChangeRecords { get; set; }

		/// <summary>
		/// 普通商品列表
		/// </summary>
		public IEnumerable<SedoOrderDetailViewModel> NormalProducts => Products?.Where(x => !x.IsGift).ToList() ?? new List<SedoOrderDetailViewModel>();

		/// <summary>
		/// 赠品列表
		/// </summary>
		public IEnumerable<SedoOrderDetailViewModel> GiftProducts => Products?.Where(x => x.IsGift).ToList() ?? new List<SedoOrderDetailViewModel>();

		/// <summary>
		/// Kept as a string so it can be compared against the enum's string value in
		/// IsSubsidiaryCust.
		/// </summary>
		public string SourceSysTypeId { get; set; }

		/// <summary>
		/// The server sends this as "StatusId" and it is mapped onto the enum.
		/// </summary>
		[JsonProperty("StatusId")]
		public BillStatusEnum BillStatus { get; set; }

		/// <summary>
		/// 配送方式Id
		/// </summary>
		public long BillTypeSubId { get; set; }

		/// <summary>
		/// 是否为子客户 
		/// </summary>
		public bool IsSubsidiaryCust => SourceSysTypeId == SourceSysTypeEnum.SubsidiaryCust.GetStringValue();

		/// <summary>
		/// 是否是收银订单
		/// </summary>
		public bool IsOms { get; set; }

		/// <summary>
		/// 是否是外部第三方推送过来的送货单
		/// </summary>
		public bool IsDelivery { get; set; }

		/// <summary>
		/// 创建人id
		/// </summary>
		public long CreateUserId { get; set; }

		/// <summary>
		/// 代收金额
		/// </summary>
		public decimal CollectionAmount { get; set; } = default;

		/// <summary>
		/// 是否零售订单
		/// </summary>
		public bool IsShop { get; set; }

		/// <summary>
		/// 支付状态
		/// </summary>
		public PayStatusEnum? PayStatus { get; set; }

		/// <summary>
		/// 支付状态描述
		/// </summary>
		public string PayStatusDesc { get; set; }

		/// <summary>
		/// 支付时间
		/// </summary>
		public DateTime? PayTime { get; set; }

		/// <summary>
		/// 支付方式
		/// </summary>
		[JsonProperty("PayType")]
		public PayMethodEnum? PayMethod { get; set; }

		/// <summary>
		/// 支付方式描述
		/// </summary>
		[JsonProperty("PayTypeDesc")]
		public string PayMethodDesc => PayMethod.GetDescription();

		/// <summary>
		/// 商城配送状态
		/// </summary>
		public ShopOrderStatusEnum? ShopOrderStatus { get; set; }

		/// <summary>
		/// 商城配送状态描述
		/// </summary>
		public string ShopOrderStatusDesc => ShopOrderStatus?.GetDescription();

		/// <summary>
		/// 订单优先级
		/// </summary>
		public SedoOrderPriority? Priority { get; set; }

		/// <summary>
		/// 订单优先级描述
		/// </summary>
		public string PriorityDesc => Priority?.GetDescription();

		/// <summary>
		/// 状态修改记录
		/// </summary>
		public class StatusChangeRecord
		{
			/// <summary>
			/// 修改时间
			/// </summary>
			[JsonProperty(PropertyName = "CreateTime")]
			public DateTime ChangeTime { get; set; }
			/// <summary>
			/// 状态
			/// </summary>
			[JsonProperty(PropertyName = "StatusName")]
			public string StatusText { get; set; }
			/// <summary>
			/// 操作人
			/// </summary>
			[JsonProperty(PropertyName = "CreateUserName")]
			public string ChangeBy { get; set; }
			/// <summary>
			/// 操作名称
			/// </summary>
			[JsonProperty(PropertyName = "Action")]
			public string OptionName { get; set; }

			/// <summary>
			/// 是否是当前状态
			/// </summary>
			public bool IsCurrent { get; set; }
			/// <summary>
			/// 是否是最后状态
			/// </summary>
			public bool IsLast { get; set; }

			/// <summary>
			/// Extra server fields for the status record, kept for round-tripping and not used by
			/// the derived members shown.
			/// </summary>
			public long Id { get; set; }
			public long BillId { get; set; }
			public string BillNo { get; set; }
			public long CreateUserId { get; set; }
			public string Remark { get; set; }
			public int StatusId { get; set; }
			public long CompanyId { get; set; }
		}
	}
}
