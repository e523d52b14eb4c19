using LanvoBex.Mobile.Data.Models.Product;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Product
{
    public class ICStockBalQueryCondition
    {
        /// <summary>
        /// 查询条件
        /// </summary>
        public string CodeOrName { get; set; }
        /// <summary>
        /// Ids of the balance records themselves, separate from the company, distributor and
        /// product id lists below.
        /// </summary>
        public List<long> Ids { get; set; }
        /// <summary>
        /// 公司IDS
        /// </summary>
        public List<long> CompanyIds { get; set; }

        /// <summary>
        /// 公司ID
        /// </summary>
        public long? CompanyId { get; set; }

        /// <summary>
        /// 经销商Ids
        /// </summary>
        public List<long> DistributorIds { get; set; }

        /// <summary>
        /// 合同ids
        /// </summary>
        public List<long> DistributorContractIds { get; set; }
        /// <summary>
        /// 分支机构Ids
        /// </summary>
        public List<long> BranchIds { get; set; }
        /// <summary>
        /// 仓库ID集合
        /// </summary>
        public List<long> WarehouseIds { get; set; }

        /// <summary>
        /// 产品单位类型
        /// </summary>
        public UnitTypeEnum UnitType { get; set; }
        /// <summary>
        /// ICUnitTypeSubId 产品单位类型下的单位子类型
        /// </summary>
        public string UnitName { get; set; }
        
        /// <summary>
        /// 商品ID
        /// </summary>
        public List<long> ProdIds { get; set; }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string BillNo { get; set; }
        /// <summary>
        /// 当前单据对应的库存操作类型
        /// </summary>
        public List<long> BillTypeSubIds { get; set; }
        /// <summary>
        /// 当前库存操作类型下的领用类型
        /// </summary>
        public List<long> OperateSubTypeIds { get; set; }
        /// <summary>
        /// 时间查询-开始时间
        /// </summary>
        public DateTime? BeginTime { get; set; }
        /// <summary>
        /// 时间查询-截止时间
        /// </summary>
        public DateTime? EndTime { get; set; }
        /// <summary>
        /// 业务线IDS
        /// </summary>
        public List<long> BussLineIds { get; set; }
        /// <summary>
        /// 产品线IDS
        /// </summary>
        public List<long> ProdLineIds { get; set; }
        /// <summary>
        /// 品牌IDS
        /// </summary>
        public List<long> ProdBrandIds { get; set; }
        /// <summary>
        /// 品种IDS
        /// </summary>
        public List<long> ProdBreedIds { get; set; }
        /// <summary>
        /// 产品类型ID
        /// </summary>
        public List<long> ProdCategoryIds { get; set; }
        /// <summary>
        /// Stock move types sent as raw ints.
        /// </summary>
        public List<int> StockMoveTypes { get; set; }
        
        /// <summary>
        /// 剔除小于等于0的确认库存
        /// </summary>
        public bool? IsExist { get; set; }
    }
}
