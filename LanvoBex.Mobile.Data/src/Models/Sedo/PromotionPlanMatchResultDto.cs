/*
 * Holds one product's match against a promotion plan in the unit the caller chose (UnitType).
 * Price and limits are given in that unit, beside the same figures in the min unit, and are
 * converted across the base, aux and min units. MinUnitFactor is min units per base unit and
 * AuxUnitFactor is aux units per base unit, so one aux unit is MinUnitFactor / AuxUnitFactor min
 * units. The derived members read these fields on every call and cache nothing, so a changed field
 * shows at once. A zero factor used as a divisor throws DivideByZeroException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Data.Models.Product;

namespace LanvoBex.Mobile.Data.Models.Sedo
{
    public class PromotionPlanMatchResultDto
    {
        /// <summary>
        /// 促销计划Id
        /// </summary>
        public long PlanId { get; set; }

        /// <summary>
        /// 促销计划有效开始时间
        /// </summary>
        public DateTime ValidFrom { get; set; }

        /// <summary>
        /// 促销计划有效结束时间
        /// </summary>
        public DateTime ValidTo { get; set; }

        /// <summary>
        /// 商品Id
        /// </summary>
        public long ProductId { get; set; }

        /// <summary>
        /// 单位Id
        /// </summary>
        public long UnitId { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 当前选择单位
        /// </summary>
        public UnitTypeEnum UnitType { get; set; }

        /// <summary>
        /// 最小单位转换率
        /// </summary>
        public decimal MinUnitFactor { get; set; }

        /// <summary>
        /// 辅助单位转换率
        /// </summary>
        public decimal AuxUnitFactor { get; set; }

        /// <summary>
        /// 当前选择单位价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 最小限量
        /// </summary>
        public decimal MinQuantity { get; set; }

        /// <summary>
        /// 限量
        /// </summary>
        public decimal MaxQuantity { get; set; }

        /// <summary>
        /// 促销总量
        /// </summary>
        public decimal TotalQuantity { get; set; }

        /// <summary>
        /// 已售数量
        /// </summary>
        public decimal SoldQuantity { get; set; }

        /// <summary>
        /// 最小单位价格
        /// </summary>
        public decimal PriceOfMinUnit { get; set; }

        /// <summary>
        /// 最小单位最低限量
        /// </summary>
        public decimal MinQuantityOfMinUnit { get; set; }

        /// <summary>
        /// 存在批次
        /// </summary>
        public bool IsExistBatch { get; set; }

        /// <summary>
        /// 最小单位限量
        /// </summary>
        public decimal MaxQuantityOfMinUnit
            => MaxQuantity == decimal.Zero ? decimal.Zero : UnitType switch
            {
                UnitTypeEnum.BaseUnit => MaxQuantity * MinUnitFactor,
                UnitTypeEnum.AuxUnit => MaxQuantity * MinUnitFactor / AuxUnitFactor,
                UnitTypeEnum.MinUnit => MaxQuantity,
                _ => MaxQuantity
            };

        /// <summary>
        /// 当前选择单位促销剩余数量
        /// </summary>
        public decimal? RemainQuantityOfMinUnit
        {
            // Converts what is left of the promotion total, in the chosen unit, into min units.
            // For example, with MinUnitFactor 12, AuxUnitFactor 2, the aux unit chosen, total 10
            // and sold 4, it gives 6 × 12 / 2 = 36.
            get
            {
                // A zero total returns null rather than zero, so callers can tell it apart from a
                // total that is used up.
                if (TotalQuantity == decimal.Zero) return null;
                // Not clamped: sold above total gives a negative remainder.
                var remainQuantity = TotalQuantity - SoldQuantity;
                // An unknown unit type also returns null.
                return UnitType switch
                {
                    UnitTypeEnum.BaseUnit => remainQuantity * MinUnitFactor,
                    UnitTypeEnum.AuxUnit => remainQuantity * MinUnitFactor / AuxUnitFactor,
                    UnitTypeEnum.MinUnit => remainQuantity,
                    _ => null
                };
            }
        }

        /// <summary>
        /// 最小单位
        /// </summary>
        public decimal TotalQuantityOfMinUnit { get; set; }

        /// <summary>
        /// 最小单位已售数量
        /// </summary>
        public decimal SoldQuantityOfMinUnit { get; set; }

        /// <summary>
        /// 促销计划商品明细Id
        /// </summary>
        public long PlanProdDetlId { get; set; }

        /// <summary>
        /// 促销计划商品明细批次信息
        /// </summary>
        public List<PromotionPlanProductBatch> ProductBatchs { get; set; }

        /// <summary>
        /// 促销计划商品明细批次号
        /// </summary>
        public List<string> ProductBatchNos => ProductBatchs?.Select(t => t.BatchNo).ToList() ?? new List<string>();

        /// <summary>
        /// 单位信息
        /// </summary>
        public List<PromotionPlanMatchUnitDto> Unit => new() {
                    new PromotionPlanMatchUnitDto{
                        // The list is rebuilt on each read, always in the order base, aux, min.
                        // UnitFactor is per base unit, so the base entry gets one.
                        UnitType = UnitTypeEnum.BaseUnit,
                        UnitFactor = decimal.One,
                        Price = CalculatePrice(UnitTypeEnum.BaseUnit),
                        MinQuantity = CalculateQuantity(UnitTypeEnum.BaseUnit,MinQuantity,MinQuantityOfMinUnit),
                        TotalQuantity = CalculateQuantity(UnitTypeEnum.BaseUnit,TotalQuantity,TotalQuantityOfMinUnit),
                        SoldQuantity = CalculateQuantity(UnitTypeEnum.BaseUnit,SoldQuantity,SoldQuantityOfMinUnit)
                    },
                    new(){
                        UnitType = UnitTypeEnum.AuxUnit,
                        UnitFactor = AuxUnitFactor,
                        Price = CalculatePrice(UnitTypeEnum.AuxUnit),
                        MinQuantity = CalculateQuantity(UnitTypeEnum.AuxUnit,MinQuantity,MinQuantityOfMinUnit),
                        TotalQuantity = CalculateQuantity(UnitTypeEnum.AuxUnit,TotalQuantity,TotalQuantityOfMinUnit),
                        SoldQuantity = CalculateQuantity(UnitTypeEnum.AuxUnit,SoldQuantity,SoldQuantityOfMinUnit)
                    },
                    new  (){
                        UnitType = UnitTypeEnum.MinUnit,
                        UnitFactor = MinUnitFactor,
                        Price = CalculatePrice(UnitTypeEnum.MinUnit),
                        MinQuantity = CalculateQuantity(UnitTypeEnum.MinUnit,MinQuantity,MinQuantityOfMinUnit),
                        TotalQuantity = CalculateQuantity(UnitTypeEnum.MinUnit,TotalQuantity,TotalQuantityOfMinUnit),
                        SoldQuantity = CalculateQuantity(UnitTypeEnum.MinUnit,SoldQuantity,SoldQuantityOfMinUnit)
                    }};

        /// <summary>
        /// 计算单位价格
        /// </summary>
        /// <param name="unitType">单位类型</param>
        /// <returns>对应单位的商品价格</returns>
        public decimal CalculatePrice(UnitTypeEnum unitType)
        {
            // The chosen unit keeps the stored Price unchanged, while other units are derived from
            // PriceOfMinUnit. If the two stored prices differ, the chosen unit and the derived
            // units will not match.
            if (unitType == UnitType) return Price;
            // With PriceOfMinUnit 0.5, MinUnitFactor 12 and AuxUnitFactor 2: base is 6, aux is 0.5
            // × 12 / 2 = 3, and min is 0.5.
            return unitType switch {
                UnitTypeEnum.AuxUnit => PriceOfMinUnit * MinUnitFactor / AuxUnitFactor,
                UnitTypeEnum.MinUnit => PriceOfMinUnit,
                UnitTypeEnum.BaseUnit => PriceOfMinUnit * MinUnitFactor,
                _ => Price,
            };
        }

        /// <summary>
        /// 计算单位数量
        /// </summary>
        /// <param name="unitType">单位类型</param>
        /// <param name="quantity">数量</param>
        /// <param name="quantityOfMinUnit">最小单位数量</param>
        /// <returns>对应单位数量</returns>
        private decimal CalculateQuantity(UnitTypeEnum unitType, decimal quantity, decimal quantityOfMinUnit)
        {
            // A zero quantity in the chosen unit makes every unit zero, even if the min-unit
            // figure is not zero.
            if (quantity == decimal.Zero) return decimal.Zero;
            // The chosen unit returns the caller's figure as given; the other units are derived
            // from quantityOfMinUnit.
            if (unitType == UnitType) return quantity;

            // From 24 min units with MinUnitFactor 12 and AuxUnitFactor 2: base is 24 / 12 = 2,
            // and aux is 2 × 2 = 4.
            return unitType switch
            {
                UnitTypeEnum.AuxUnit => quantityOfMinUnit / MinUnitFactor * AuxUnitFactor,
                UnitTypeEnum.MinUnit => quantityOfMinUnit,
                UnitTypeEnum.BaseUnit => quantityOfMinUnit / MinUnitFactor,
                _ => quantity,
            };
        }

        /// <summary>
        /// 获取比较用的最小单位
        /// </summary>
        /// <param name="unitType">单位类型</param>
        /// <returns>最小比较单位</returns>
        public decimal GetMinQuantity(UnitTypeEnum unitType)
        {
            // Always converts MinQuantityOfMinUnit, with no shortcut for the chosen unit or for
            // zero as in CalculateQuantity, so for the chosen unit it can differ from MinQuantity.
            // With factors 12 and 2, 24 min units give base 2 and aux 4.
            return unitType switch {
                UnitTypeEnum.AuxUnit => MinQuantityOfMinUnit / MinUnitFactor * AuxUnitFactor,
                UnitTypeEnum.MinUnit => MinQuantityOfMinUnit,
                UnitTypeEnum.BaseUnit => MinQuantityOfMinUnit / MinUnitFactor,
                _ => MinQuantityOfMinUnit,
            };
        }
    }
}
