/*
 * Describes one product line of a sale order in the price audit models. It holds warehouse,
 * product and unit, price and amounts, stock figures, history price, cost and profit values, and
 * nested extension and price-approval objects. It is a plain container with no logic, so amounts,
 * tax and profit values are stored as supplied rather than derived from Price and Quantity.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Models.Sedo;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.PriceAudit
{
    public class SaleOrderPriceAuditDetailDto
    {
        public Int64 Id { get; set; }

        public Int64 BillId { get; set; }

        public Int64 WareHouseId { get; set; }     
        public String WareHouseName { get; set; }             
        public Int64 ProdId { get; set; }        
        public String ProdCode { get; set; }        
        public String ProdName { get; set; }  
        public String ProdSpecName { get; set; }        
        public Boolean IsWeight { get; set; }        
        public String IsWeightDesc { get; set; }      
        /// <summary>
        /// Typed as OrderItemType, with ItemTypeName carried separately for display.
        /// </summary>
        public OrderItemType ItemTypeId { get; set; }        
        public String ItemTypeName { get; set; }
        public Decimal Price { get; set; }
        public Int64 UnitId { get; set; }
        public String UnitName { get; set; }
        public Decimal Quantity { get; set; }
        public Decimal Amount { get; set; }
        public String MinUintId { get; set; }
        public String MinUnitName { get; set; }
        public Decimal MinUnitQty { get; set; }
        public Decimal Weight { get; set; }
        public Decimal WgtFactor { get; set; }
        public Int64? TaxRateId { get; set; }
        public String TaxRateName { get; set; }
        /// <summary>
        /// The tax fields and most money fields after them are nullable, so null means not set,
        /// while Price, Quantity and Amount read as 0 when unset.
        /// </summary>
        public Decimal? NoTaxPrice { get; set; }
        public Decimal? NoTaxAmount { get; set; }
        public Decimal? GiveAmount { get; set; }
        public String Remark { get; set; }

        /// <summary>
        /// Unit options as ProductUnitItemDto entries, null until assigned.
        /// </summary>
        public List<ProductUnitItemDto> Units { get; set; }

        public Decimal? HistoryPrice { get; set; }
        public String HistoryUnitName { get; set; }
        public Int64? HistoryUnitId { get; set; }
        public Decimal? UsableQty { get; set; }  //可用库存
        public Decimal? RealityQty { get; set; }  //实时库存
        public String PriceType { get; set; }  //价格类型        
        public Decimal? ProdCost { get; set; }//成本价
        public String ProdPhotoUrl { get; set; }//相对路径
        public String ProdPhotoFullUrl { get; set; }//完整绝对路径
        public Decimal? PayableAmount { get; set; }//应付金额
        public Decimal? DiscountAmount { get; set; }//优惠金额
        public Decimal? DiffMinUnitQty { get; set; }//发货 - 订单      
        public string ProdBarCode { get; set; }//商品条码
        public string ProdAuxBarCode { get; set; }//商品辅助条码
        public string ProdMinBarCode { get; set; }//商品最小条码
                                             

        public Decimal? MinUsableQty { get; set; }

        /// <summary>
        /// RemainQty and StockQty are non-nullable and default to 0, whereas OnWayQty and
        /// MinUsableQty may be null.
        /// </summary>
        public decimal RemainQty { get; set; }
        public decimal? OnWayQty { get; set; }
        public decimal StockQty { get; set; }
        /// <summary>
        /// Both nested objects stay null unless assigned, so callers must check them before reading
        /// their members.
        /// </summary>
        public SaleOrderDetailExt DetailExt { get; set; }
        public DetailPriceApproval DetailPriceApproval { get; set; }

        public Decimal? GrossProfit { get; set; }//毛利

        public Decimal? GrossProdCost { get; set; }//毛利成本

        public Decimal? ProdCostAmount { get; set; }//成本金额
    }
}
