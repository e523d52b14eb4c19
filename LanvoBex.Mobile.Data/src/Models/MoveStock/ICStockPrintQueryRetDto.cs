using System;

namespace LanvoBex.Mobile.Data.Models.MoveStock
{
   /// <summary>
   /// Each instance carries bill-level fields (bill number, customer, warehouses, status) together
   /// with the fields of one product line of that bill.
   /// </summary>
   public class ICStockPrintQueryRetDto
    {
		/// <summary>
		/// 调拨单号
		/// </summary>
		public string BillNo { get; set; }

		/// <summary>
		/// 客户ID
		/// </summary>
		public long CustId { get; set; }

		/// <summary>
		/// 客户名称
		/// </summary>
		public string CustName { get; set; }

		/// <summary>
		/// 单据日期
		/// </summary>
		public DateTime DoBillDate { get; set; }

		/// <summary>
		/// 商品ID
		/// </summary>
		public long ProdId { get; set; }

		/// <summary>
		/// 商品编码
		/// </summary>
		public string ProdCode { get; set; }

		/// <summary>
		/// 商品SAP编码(95 开头的为调拨需要支付的费用)
		/// </summary>
		public string ProdSapCode { get; set; }

		/// <summary>
		/// 商品名称
		/// </summary>
		public string ProdName { get; set; }

		/// <summary>
		/// 单位ID
		/// </summary>
		public long UnitId { get; set; }

		/// <summary>
		/// 单位名称
		/// </summary>
		public string UnitName { get; set; }

		/// <summary>
		/// 单价
		/// </summary>
		public decimal Price { get; set; }

		/// <summary>
		/// 成本价
		/// </summary>
		public decimal ProdCost { get; set; }

		/// <summary>
		/// 生产批次
		/// </summary>
		public string ProdLotNo { get; set; }

		/// <summary>
		/// 数量
		/// </summary>
		public decimal Quantity { get; set; }

		/// <summary>
		/// 金额
		/// </summary>
		public decimal Amount { get; set; }

		/// <summary>
		/// 重量
		/// </summary>
		public decimal Weight { get; set; }

		/// <summary>
		/// 配送商ID
		/// </summary>
		public long DistributorId { get; set; }

		/// <summary>
		/// 配送商名称
		/// </summary>
		public string DistributorName { get; set; }

		/// <summary>
		/// 仓库ID
		/// </summary>
		public long WareHouseId { get; set; }

		/// <summary>
		/// 仓库名称
		/// </summary>
		public string WareHouseName { get; set; }

		/// <summary>
		/// 对方仓库ID
		/// </summary>
		public long DestWareHouseId { get; set; }

		/// <summary>
		/// 对方仓库名称
		/// </summary>
		public string DestWareHouseName { get; set; }

		/// <summary>
		/// 备注
		/// </summary>
		public string Remark { get; set; }

		/// <summary>
		/// 创建人ID
		/// </summary>
		public long CreateUserId { get; set; }

		/// <summary>
		/// 创建人名称
		/// </summary>
		public string CreateUserName { get; set; }

		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime CreateTime { get; set; }

		/// <summary>
		/// 打印人
		/// </summary>
		public string PrintUserName { get; set; }

		/// <summary>
		/// 打印时间
		/// </summary>
		public DateTime? PrintTime { get; set; }

		/// <summary>
		/// 单据状态
		/// </summary>
		public int BillStatus { get; set; }

		/// <summary>
		/// 单据状态名称
		/// </summary>
		public string BillStatusName { get; set; }

		/// <summary>
		/// 出入库时间
		/// </summary>
		public DateTime ICBillDate { get; set; }

		/// <summary>
		/// 调拨分类
		/// </summary>
		public long BillTypeSubId { get; set; }

		/// <summary>
		/// 调拨分类
		/// </summary>
		public string BillTypeSubName { get; set; }

		/// <summary>
		/// 原单号
		/// </summary>
		public string RefBillNo { get; set; }

		/// <summary>
		/// 商品规格名称
		/// </summary>
		public string ProdSpecName { get; set; }

		/// <summary>
		/// 最小单位编码
		/// </summary>
		public long MinUnitId { get; set; }

		/// <summary>
		/// 最小单位名称
		/// </summary>
		public string MinUnitName { get; set; }

		/// <summary>
		/// 最小单位数量
		/// </summary>
		public int MinUnitQty { get; set; }

		/// <summary>
		/// 行备注
		/// </summary>
		public string RowRemark { get; set; }
		/// <summary>
		/// These are bill-wide totals that sit beside the row's own Amount, Weight and Quantity, so
		/// a row's values and the totals differ on a multi-line bill.
		/// </summary>
		public decimal TotalAmount { get; set; }
		public decimal TotalWeight { get; set; }
		public decimal TotalQuantity { get; set; }
		/// <summary>
		/// 打印次数
		/// </summary>
		public int PrintCount { get; set; }
		/// <summary>
		/// This is not nullable, so a payload without it leaves DateTime.MinValue, and an explicit
		/// JSON null makes Json.NET throw.
		/// </summary>
		public DateTime ModifyTime { get; set; }
		/// <summary>
		/// 移仓类型子ID
		/// </summary>
		public long? MoveTypeSubId { get; set; }
		/// <summary>
		/// The name is optional text paired with the nullable MoveTypeSubId above; either may be
		/// absent.
		/// </summary>
		public string MoveTypeSubName { get; set; }//移仓类型子名称
		/// <summary>
		/// This is null when the bill has no customer address; it stays separate from the
		/// CustAddress text below.
		/// </summary>
		public long? CustAddressId { get; set; } //客户地址
		/// <summary>
		/// This is free text that this class never derives from CustAddressId.
		/// </summary>
		public string CustAddress { get; set; }  //客户地址
		/// <summary>
		/// 条包
		/// </summary>
		public string ProdMinBarCode { get; set; }
	}
}
