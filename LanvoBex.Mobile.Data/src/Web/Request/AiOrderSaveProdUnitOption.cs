using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Web.Res;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Web.Request
{
    /// <summary>
    /// Quantity and price of one product in one unit. UnitFactor converts this unit to the
    /// product's base unit, so Quantity 2 at UnitFactor 12 is 24 base units. PriceTypes lists the
    /// prices that PriceType can pick from.
    /// </summary>
    public class AiOrderSaveProdUnitOption
    {
        /// <summary>
        /// 仓库Id
        /// </summary>
        public long WarehouseId { get; set; }

        /// <summary>
        /// 仓库名称
        /// </summary>
        public string WarehouseName { get; set; }

        /// <summary>
        /// 单位Id
        /// </summary>
        public long UnitId { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 单位业务类型
        /// </summary>
        public UnitTypeEnum UnitType { get; set; }

        /// <summary>
        /// 转换因子
        /// </summary>
        public decimal UnitFactor { get; set; }

        /// <summary>
        /// 单位数量
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 定价类型[1,基础价。2，类型1。3，类型2。4，类型3]
        /// </summary>
        public PriceType PriceType { get; set; }

        /// <summary>
        /// 价格体系
        /// </summary>
        public List<ProductUnitPriceDto> PriceTypes { get; set; }
    }
}
