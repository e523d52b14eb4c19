/*
 * Carries one stock balance row for a product, identified by company, distributor, contract,
 * warehouse, product and lot. It also holds the product's descriptive names, the raw reality,
 * usable and lock quantities, and a list of document-level log entries in AuxiliaryInfos. A second
 * set of decimal quantity fields is paired with UnitName, separate from MinUnitName. The class
 * holds no logic: callers fill every field and read it back.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Product
{
    /// <summary>
    /// 库存
    /// </summary>
    public class ICStockBalTruthDto
    {
        public long Id { get; set; }
        public long CompanyId { get; set; }
        public long DistributorId { get; set; }
        public string DistributorName { get; set; }
        public long DistributorContractId { get; set; }
        public string WarehouseCode { get; set; }
        public long WarehouseId { get; set; }
        public string WarehouseName { get; set; }
        public long ProdId { get; set; }
        public long MinUnitId { get; set; }
        public string LotNo { get; set; }
        /// <summary>
        /// This is nullable, unlike the int lock counts below, so a missing quantity stays distinct
        /// from zero.
        /// </summary>
        public decimal? RealityQty { get; set; }
        public decimal? UsableQty { get; set; }
        public int PoLockQty { get; set; }
        public int SDLockQty { get; set; }
        public int ICLockQty { get; set; }
        public string ProdLineName { get; set; }
        public string ProdCode { get; set; }
        public string ProdName { get; set; }
        public string SimpleName { get; set; }
        public string ProdBrandName { get; set; }
        public string ProdCategoryName { get; set; }
        public string MinUnitName { get; set; }
        /// <summary>
        /// AuxiliaryInfo 保存详细单据操作的信息
        /// </summary>
        public List<ICStockBalLogAuxiliaryDto> AuxiliaryInfos { get; set; }
        public string IsWelnotoDesc { get; set; }

        //这个是转换成保存的数据
        /// <summary>
        /// 当前计算单位的库存数量
        /// </summary>
        public decimal RealityTruchQty { get; set; }

        /// <summary>
        /// Decimal usable quantity kept beside RealityTruchQty; nothing in this class derives it
        /// from UsableQty.
        /// </summary>
        public decimal UsableTruchQty { get; set; }

        /// <summary>
        /// 销售锁库
        /// </summary>
        public decimal SDLockTruchQty { get; set; }

        /// <summary>
        /// 里程碑表锁库
        /// </summary>
        public decimal ICLockTruchQty { get; set; }

        /// <summary>
        /// 交货单锁库
        /// </summary>
        public decimal DoLockTruchQty { get; set; }

        public string UnitName { get; set; }
    }
}
