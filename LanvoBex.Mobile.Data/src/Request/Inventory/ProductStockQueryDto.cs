using LanvoBex.Mobile.Data.Models.Product;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Inventory
{
    /// <summary>
    /// 产品库存查询条件
    /// </summary>
    public class ProductStockQueryDto
    {
        /// <summary>
        /// 产品编码或名称
        /// </summary>
        public string CodeOrName { get; set; }
        /// <summary>
        /// 产品Id
        /// </summary>
        public List<long> Ids { get; set; }
        /// <summary>
        /// 公司Id
        /// </summary>
        public long? CompanyId { get; set; }
        /// <summary>
        /// 批发商Id
        /// </summary>
        public List<long> DistributorIds { get; set; }
        /// <summary>
        /// 经销契约Id
        /// </summary>
        public List<long> DistributorContractIds { get; set; }
        /// <summary>
        /// 仓库Id
        /// </summary>
        public List<long> WareHouseIds { get; set; }
        /// <summary>
        /// 仓库类型
        /// </summary>
        public string WareHouseType { get; set; }
        /// <summary>
        /// 库存单位类型
        /// </summary>
        public UnitTypeEnum UnitType { get; set; }
        /// <summary>
        /// 库存单位
        /// </summary>
        public string UnitName { get; set; }
        /// <summary>
        /// 产品Id
        /// </summary>
        public List<long> ProdIds { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string BillNo { get; set; }
        /// <summary>
        /// 单据类型Id
        /// </summary>
        public List<long> BillTypeIds { get; set; }
        /// <summary>
        /// 单据类型子项Id
        /// </summary>
        public List<long> BillTypeSubIds { get; set; }
        /// <summary>
        /// 操作类型Id
        /// </summary>
        public List<long> OperateSubTypeIds { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? BeginTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? EndTime { get; set; }
        /// <summary>
        /// 事业部Id
        /// </summary>
        public List<long> BussLineIds { get; set; }
        /// <summary>
        /// 业务中心Id
        /// </summary>
        public List<long> BranchIds { get; set; }
        /// <summary>
        /// 产品线Id
        /// </summary>
        public List<long> ProdLineIds { get; set; }
        /// <summary>
        /// 品牌Id
        /// </summary>
        public List<long> ProdBrandIds { get; set; }
        /// <summary>
        /// 品种Id
        /// </summary>
        public List<long> ProdBreedIds { get; set; }
        /// <summary>
        /// 品类Id
        /// </summary>
        public List<long> ProdCategoryIds { get; set; }
        /// <summary>
        /// 规格Id
        /// </summary>
        public List<long> ProdSpecIds { get; set; }
        /// <summary>
        /// ERP单据类型
        /// </summary>
        public List<int> StockMoveTypes { get; set; }
        /// <summary>
        /// 是否存在库存
        /// </summary>
        public bool? IsExist { get; set; }
        /// <summary>
        /// 是否存在负库存
        /// </summary>
        public bool? IsLessZero { get; set; }
        /// <summary>
        /// 产品是否有效
        /// </summary>
        public bool? ProdIsValid { get; set; }
        /// <summary>
        /// 是否经销
        /// </summary>
        public bool? IsWelnoto { get; set; }
        /// <summary>
        /// 是否显示不可用仓库
        /// </summary>
        public bool? IsShowDisableWarehouse { get; set; }
        /// <summary>
        /// 仓库类型集合
        /// </summary>
        public List<string> WarehouseTypeList { get; set; }
        /// <summary>
        /// 是否是有效客户
        /// </summary>
        public bool? DistributorIsValid { get; set; }
        /// <summary>
        /// ERP是否是一盘货
        /// </summary>
        public bool? IsOneInventory { get; set; }
    }


}
