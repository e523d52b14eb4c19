using LanvoBex.Mobile.Data.Models.Product;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Web.Res
{
    /// <summary>
    /// Product line passed between the native app and the web page, including the purchase order
    /// link and the unit specs.
    /// </summary>
    public class ProductModelDto
    {
        #region 产品明细相关字段

        /// <summary>
        /// ID
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 仓库ID
        /// </summary>
        public long? WarehouseId { get; set; }

        /// <summary>
        /// 仓库名称
        /// </summary>
        public string WarehouseName { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        #endregion

        /// <summary>
        /// 是否直出绑定规则对象
        /// </summary>
        public BindRuleInfo BindRuleInfo { get; set; }

        /// <summary>
        /// 是否不能选择采购单
        /// </summary>
        public bool IsNotChoosePurchseOrder { get; set; }

        /// <summary>
        /// 客编
        /// </summary>
        public string PurchaseClientCode { get; set; }

        /// <summary>
        /// 客户采购价格
        /// </summary>
        public decimal? ClientPurchasePrice { get; set; }

        /// <summary>
        /// 采购单ID
        /// </summary>
        public long? PurchaseBillId { get; set; }

        /// <summary>
        /// 采购单号
        /// </summary>
        public string PurchaseBillNo { get; set; }

        /// <summary>
        /// 采购价格
        /// </summary>
        public decimal? PurchasePrice { get; set; }

        /// <summary>
        /// 自动匹配采购单ID
        /// </summary>
        public long? AutoMatchPurchaseBillId { get; set; }

        /// <summary>
        /// 采购明细ID
        /// </summary>
        public long? PurchaseDetailId { get; set; }

        /// <summary>
        /// 客户库存
        /// </summary>
        public decimal? MinInventory { get; set; }

        /// <summary>
        /// 附加ID
        /// </summary>
        public long? AddtionalId { get; set; }

        /// <summary>
        /// 产品单位规格集合
        /// </summary>
        public List<ProductSpecModelDto> Specs { get; set; }

        /// <summary>
        /// 采购基本库存单位与产品单位比
        /// </summary>
        public decimal PurchaseUnitFactor { get; set; }
    }

    /// <summary>
    /// One spec of a product. The batch fields apply only when IsBatch is true.
    /// </summary>
    public class ProductSpecModelDto
    {
        /// <summary>
        /// 批次
        /// </summary>
        public string BatchNo { get; set; }

        /// <summary>
        /// 批次厂商编码
        /// </summary>
        public string BatchShipperCode { get; set; }

        /// <summary>
        /// 批次库存
        /// </summary>
        public decimal? BatchInventory { get; set; }
        /// <summary>
        /// 批次基本库存单位名称
        /// </summary>
        public string BatchBaseStockUnitName { get; set; }
        /// <summary>
        /// 批次库存单位名称
        /// </summary>
        public string BatchStockUnitName { get; set; }
        /// <summary>
        /// 批次单位名称
        /// </summary>
        public string BatchUnitName { get; set; }
        /// <summary>
        /// 批次基本库存单位
        /// </summary>
        public decimal? BatchBaseInventory { get; set; }

        /// <summary>
        /// 是否批次
        /// </summary>
        public bool IsBatch { get; set; }

        /// <summary>
        /// 产品单位集合
        /// </summary>
        public List<ProductUnitModelDto> Units { get; set; }
    }

    /// <summary>
    /// 产品促销标签
    /// </summary>
    public class ProductPromotionLabelDto
    {
        /// <summary>
        /// 是否有满减活动
        /// </summary>
        public bool IsFullReduction { get; set; }

        /// <summary>
        /// 是否有满赠活动
        /// </summary>
        public bool IsFullGift { get; set; }

        /// <summary>
        /// 是否有特价活动
        /// </summary>
        public bool IsSpecialPrice { get; set; }

        /// <summary>
        /// 满减活动ID集合
        /// </summary>
        public List<long> FullReductionIds { get; set; }

        /// <summary>
        /// 满赠活动ID集合
        /// </summary>
        public List<long> FullGiftIds { get; set; }

    }

    /// <summary>
    /// 产品单位数量Dto
    /// </summary>
    public class ProductUnitModelDto : ProductUnitItemDto
    {
        /// <summary>
        /// 数量
        /// </summary>
        public decimal Qty { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 价格类型
        /// </summary>
        public PriceType PriceType { get; set; }

        /// <summary>
        /// 多价格类型，例如特价og没有
        /// </summary>
        public List<ProductUnitPriceDto> PriceTypes { get; set; }

    }

    /// <summary>
    /// One price option of a unit. Many interval and limit values come as strings and must be
    /// parsed before comparing.
    /// </summary>
    public class ProductUnitPriceDto
    {
        /// <summary>    
        /// 产品ID    
        /// </summary>    
        public long ProdId { get; set; }

        /// <summary>    
        /// 产品单位ID    
        /// </summary>    
        public long ProdUnitId { get; set; }

        /// <summary>    
        /// 产品单位键（供前端判断使用，具有唯一性）,绑定类型为捆绑赠送时为空   
        /// </summary>    
        public long OriginalId { get; set; }

        /// <summary>    
        /// 产品单位价格     
        /// </summary>     
        public decimal Price { get; set; }

        /// <summary>    
        /// 价格类型    
        /// </summary>    
        public PriceType PriceType { get; set; }

        /// <summary>  
        /// 促销活动ID    
        /// </summary> 
        public long? PromotionId { get; set; }

        /// <summary>
        /// Nullable like PromotionId, so a price without a plan detail leaves it null.
        /// </summary>
        public long? PlanProdDetlId { get; set; }

        /// <summary>    
        /// 产品单位名称    
        /// </summary>    
        public string UnitName { get; set; }

        /// <summary>    
        /// 单位类型    
        /// </summary>    
        public UnitTypeEnum UnitType { get; set; }

        /// <summary>    
        /// 单位类型名称（基本库存单位/库存单位/销售单位/转换单位）   
        /// </summary>    
        public string UnitTypeName { get; set; }

        /// <summary>    
        /// 数量限制起始区间    
        /// </summary>    
        public string QuantityLeftInterval { get; set; }

        /// <summary>    
        /// 数量限制结束区间    
        /// </summary>    
        public string QuantityRightInterval { get; set; }

        /// <summary>    
        /// 最小单位限制起始区间    
        /// </summary>    
        public string MinUnitLeftInterval { get; set; }

        /// <summary>    
        /// 最小单位限制结束区间    
        /// </summary>    
        public string MinUnitRightInterval { get; set; }

        /// <summary>    
        /// 已经销售量    
        /// </summary>    
        public decimal? SoldQuantity { get; set; }

        /// <summary>    
        /// 单位结束时间    
        /// </summary>    
        public string EndDate { get; set; }

        /// <summary>    
        /// 总限购量(最小库存单位)    
        /// </summary>    
        public string TotoalMinLimit { get; set; }

        /// <summary>    
        /// 总限购量(销售单位)   
        /// </summary>    
        public string TotalLimit { get; set; }

        /// <summary>    
        /// 是否不限购量    
        /// </summary>    
        public bool IsInfinityLimit { get; set; }
    }



    /// <summary>
    /// 扩展方法
    /// </summary>
    public static class ProductUnitModelDtoExtensions
    {
        /// <summary>
        /// 获得产品最小数量
        /// </summary>
        public static decimal GetMinQty(this ProductUnitModelDto model, decimal minFactor)
            => model.Qty / model.UnitFactor * minFactor;
    }
}
