using EzPinyin;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Inventory;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Request.Inventory;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// Local product store queries: paged product search, stock listing and totals, and product
    /// line, category and brand lists ranked by sales count.
    /// </summary>
    public partial class ProductService:BaseService<long,ProductEntity>
    {

        private List<string> GetProductDtoSelectFields(string proName,string favorite,string prodStatistic)
        {
            var productSelectFields = new List<string>();
            productSelectFields.Add($"{proName}.{nameof(ProductDto.AuxBarCode)}");
            productSelectFields.Add($"{proName}.{nameof(ProductDto.CustChannelTypeId)}");
            productSelectFields.Add($"{proName}.{nameof(ProductDto.BarCode)}");
            productSelectFields.Add($"{proName}.{nameof(ProductDto.BaseSpec)}");
            productSelectFields.Add($"{proName}.{nameof(ProductDto.BaseVolume)}");
            productSelectFields.Add($"{proName}.{nameof(ProductDto.BusinessLine)}");
            productSelectFields.Add($"{proName}.{nameof(ProductDto.Code)}");
            productSelectFields.Add($"{proName}.{nameof(ProductDto.Id)}");
            productSelectFields.Add($"{proName}.{nameof(ProductDto.Name)}");
            productSelectFields.Add($"{proName}.{nameof(ProductDto.SimpleName)}");
            productSelectFields.Add($"{proName}.{nameof(ProductDto.SapCode)}");
            productSelectFields.Add($"{proName}.{nameof(ProductDto.MinBarCode)}");
            productSelectFields.Add($"{proName}.{nameof(ProductDto.ExtProdLineId)}");
            productSelectFields.Add($"{proName}.{nameof(ProductDto.IsValid)}");
            
            productSelectFields.Add($"{proName}.{nameof(ProductDto.MinFactor)}");
            productSelectFields.Add($"{proName}.{nameof(ProductDto.MinUnitName)}");
            productSelectFields.Add($"{proName}.{nameof(ProductDto.MinUnitId)}");
            productSelectFields.Add($"{proName}.{nameof(ProductDto.BaseUnitId)}");
            productSelectFields.Add($"{proName}.{nameof(ProductDto.BaseUnit)}");
            productSelectFields.Add($"{proName}.{nameof(ProductDto.AuxUnitId)}");
            productSelectFields.Add($"{proName}.{nameof(ProductDto.AuxUnitName)}");
            productSelectFields.Add($"{proName}.{nameof(ProductDto.AuxFactor)}");
            productSelectFields.Add($"{proName}.{nameof(ProductDto.WgtFactor)}");
            productSelectFields.Add($"{proName}.{nameof(ProductDto.PhotoPathUrl)}");
            productSelectFields.Add($"{proName}.{nameof(ProductDto.IsMall)}");  
            productSelectFields.Add($"{proName}.IsWelnoto");
            // Null brand, category and sales count are mapped to 0 so the DTO gets numbers and the
            // "Count desc" sort treats products without statistics as zero sales.
            productSelectFields.Add($" case when {proName}.{nameof(ProductDto.ProdBrandId)} is null then 0 else {proName}.{nameof(ProductDto.ProdBrandId)} end as {nameof(ProductDto.ProdBrandId)}");
            productSelectFields.Add($" case when {proName}.{nameof(ProductDto.ProdCategoryId)} is null then 0 else {proName}.{nameof(ProductDto.ProdCategoryId)} end as {nameof(ProductDto.ProdCategoryId)}");
            productSelectFields.Add($" case when {prodStatistic}.{nameof(ProductStatisticEntity.SedoCount)} is null then 0 else {prodStatistic}.{nameof(ProductStatisticEntity.SedoCount)} end as Count");
            productSelectFields.Add($"{proName}.{nameof(ProductDto.IsWeight)}");
            productSelectFields.Add($"{proName}.{nameof(ProductDto.BaseUsableQty)}");
          
            // A matching favourite row makes IsFavorite 1; with the left join a missing row gives
            // 0.
            productSelectFields.Add(" case when " + favorite + $".{nameof(UserProdFavoriteEntity.ProdId)} is null then 0 else 1 end as {nameof(ProductDto.IsFavorite)}");
            return productSelectFields;
        }

        /// <summary>
        /// With a channel type above zero, products with no channel type (null or 0) are kept along
        /// with ones for that channel; null or zero channelTypeId adds no filter.
        /// </summary>
        private string MatchChannelTypeWhereSql(string prodName, long? channelTypeId)
        {
            if (channelTypeId > 0)
            {
                return " and (" + prodName + "."+ nameof(ProductEntity.CustChannelTypeId) + " isnull or "+ prodName + "." + nameof(ProductEntity.CustChannelTypeId) + " is 0 or "
                    + $"{prodName}.{nameof(ProductEntity.CustChannelTypeId)} = {channelTypeId})";
            }
            return "";
        }

        /// <summary>
        /// 获取库存过滤条件
        /// </summary>
        /// <returns></returns>
        private string GetExtraWhereSql(bool filterStock, string prod, long? companyId, List<long> warehouseIds)
        {
            if (filterStock == false || companyId == null || companyId <= 0 || warehouseIds == null || warehouseIds.Count <= 0)
            {
                return "";
            }
            var stockBalSql = "select ProdId from ic_stock_bal" +
                $" where {nameof(StockBalanceEntity.CompanyId)}={companyId} " +
                $" and ic_stock_bal.ProdId={prod}.Id " +
                $" and UsableQty >0 " +
                $" and WarehouseId in ({string.Join(",", warehouseIds)})";
            string whereSql = $" and EXISTS ({stockBalSql})";
            return whereSql;
        }
        #region 库存

        /// <summary>
        /// Builds the where clause for stock queries from the product filter plus stock-only
        /// filters. The stock alias must be the ic_stock_bal alias joined by the caller.
        /// </summary>
        private Tuple<string,List<object>> GetProductStock(string proName, string stockName, ProductStockQueryDto stockCondition)
        {
            // Only line, category, brand and breed ids are carried over; barcode, ids and channel
            // type are not applied to stock queries.
            ProductQueryCondition qc = new ProductQueryCondition()
            {
                ProdLineIds = stockCondition.ProdLineIds,
                ProdCategoryIds = stockCondition.ProdCategoryIds,
                ProdBrandIds = stockCondition.ProdBrandIds,
                ProdBreedIds= stockCondition.ProdBreedIds,
                WarehouseIds = stockCondition.WareHouseIds
            };
            var queryInfo = GetProductQuery(qc, proName);
            var sb = queryInfo.Item1;
            var subWhere = queryInfo.Item2;
            if (string.IsNullOrWhiteSpace(stockCondition.CodeOrName) == false)
            {
                var condiFields = new string[] { nameof(ProductEntity.Name ), nameof(ProductEntity.SimpleName),
                    nameof(ProductEntity.MinBarCode), nameof(ProductEntity.AuxBarCode),
                    nameof(ProductEntity.Code), nameof(ProductEntity.SapCode) };
                // Field names here are unqualified, unlike the product search, and pinyin columns
                // are not searched.
                sb.Append(" and (" + string.Join(" or ", condiFields.Select(r => $"{r} like ? ")) + ")");
                subWhere.AddRange(condiFields.Select(r => "%" + stockCondition.CodeOrName + "%"));
            }
            // WareHouseIds must not be null, since Any() is called on it directly.
            if (stockCondition.WareHouseIds.Any())
            {
                sb.Append($" and {stockName}.{nameof(StockBalanceEntity.WarehouseId)} in (" + string.Join(",", stockCondition.WareHouseIds.Select(r => "?")) + ") ");
                subWhere.AddRange((stockCondition.WareHouseIds.Select(t => (object)t)).ToList());
            }
            // Only IsExist true filters anything; false and null both keep zero and negative stock
            // rows.
            if (stockCondition.IsExist.HasValue)
            {
                if (stockCondition.IsExist.Value)
                {
                    sb.Append($" and {stockName}.{nameof(StockBalanceEntity.UsableQty)} >0 ");
                }
            }

            return new Tuple<string, List<object>>(sb.ToString(), subWhere);
        }

        /// <summary>
        /// Pages stock rows by descending sales count, then product id. Page is 1-based: page 2
        /// with size 10 gives OFFSET 10.
        /// </summary>
        public async Task<List<ProductStockResultDto>> SearchProductStockAsync(ProductStockQueryDto condition, WarehouseTypeEnum warehouseType,int page, int size = 10, CancellationToken cancellationToken = default)
        {
            var prodName = "product";
            var stockName = "stock";         
            var prodStatistic = "prodStic";
            var productStock = GetProductStock(prodName, stockName, condition);
            var selectFields = new List<string>() {
                "1 as "+ nameof(ProductStockResultDto.UnitType),
                $"{stockName}.{nameof(StockBalanceEntity.Id)} as {nameof(ProductStockResultDto.Id)}",
                $"{prodName}.{nameof(ProductEntity.Id)} as {nameof(ProductStockResultDto.ProdId)}",
                $"{prodName}.{nameof(ProductEntity.Name)} as {nameof(ProductStockResultDto.ProdName)}",
                $"{prodName}.{nameof(ProductEntity.SimpleName)} as {nameof(ProductStockResultDto.SimpleName)}",
                $"{prodName}.{nameof(ProductEntity.MinBarCode)} as {nameof(ProductStockResultDto.MinBarCode)}",
                $" case when {prodStatistic}.{nameof(ProductStatisticEntity.SedoCount)} is null then 0 else {prodStatistic}.{nameof(ProductStatisticEntity.SedoCount)} end as {nameof(ProductStockResultDto.SedoCount)}",
                $"{stockName}.{nameof(StockBalanceEntity.UsableQty)}/{prodName}.{nameof(ProductEntity.MinFactor)} as {nameof(ProductStockResultDto.UsableTruchQty)}",
                $"{stockName}.{nameof(StockBalanceEntity.RealityQty)}/{prodName}.{nameof(ProductEntity.MinFactor)} as {nameof(ProductStockResultDto.RealityTruchQty)}",
                $"({stockName}.{nameof(StockBalanceEntity.UsableQty)}/{prodName}.{nameof(ProductEntity.MinFactor)}*{nameof(ProductEntity.WgtFactor)}) as {nameof(ProductStockResultDto.UsableQtyWgt)}",
                $"({stockName}.{nameof(StockBalanceEntity.RealityQty)}/{prodName}.{nameof(ProductEntity.MinFactor)}*{nameof(ProductEntity.WgtFactor)}) as {nameof(ProductStockResultDto.RealityTruchWgt)}"                
            };
            var orderBy = "order by "+ nameof(ProductStockResultDto.SedoCount) + " desc,"+ prodName + ".Id asc";
            var querySql = $"select {string.Join(",", selectFields)} from product as {prodName} join ic_stock_bal as {stockName} on {prodName}.{nameof(ProductEntity.Id)}={stockName}.{nameof(StockBalanceEntity.ProdId)} " 
                + $"left join prod_statistic as {prodStatistic} on {prodName}.{nameof(ProductEntity.Id)} = {prodStatistic}.{nameof(ProductStatisticEntity.ProdId)} and {prodStatistic}.{nameof(ProductStatisticEntity.IsValid)}=1 "
                + $"{(condition.CompanyId>0? $"and {prodStatistic}.{nameof(ProductStatisticEntity.CompanyId)}={condition.CompanyId} " : "")}"
                + $"{productStock.Item1} {orderBy} LIMIT {size} OFFSET {((page - 1) * size)}";
            cancellationToken.ThrowIfCancellationRequested();
            List<ProductStockResultDto> productStocks = await QueryAsync<ProductStockResultDto>(querySql, productStock.Item2.ToArray());
            // Rounds per row the same way as the totals: quantities to 4 decimals, weights to 6.
            foreach (var r in productStocks)
            {
                r.UsableTruchQty = decimal.Round(r.UsableTruchQty, 4, MidpointRounding.AwayFromZero);
                r.RealityTruchQty = decimal.Round(r.RealityTruchQty, 4, MidpointRounding.AwayFromZero);
                r.UsableQtyWgt = decimal.Round(r.UsableQtyWgt, 6, MidpointRounding.AwayFromZero);
                r.RealityTruchWgt = decimal.Round(r.RealityTruchWgt, 6, MidpointRounding.AwayFromZero);
            }
            cancellationToken.ThrowIfCancellationRequested();
            return productStocks;
        }
        #endregion

        /// <summary>
        /// 获取商品类别
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public async Task<List<ProductLineDto>> GetProductLinesCategoryAsync(ProductLineQueryCondition condition)
        {
            var proName = "product";
            var companyProd = "cproduct";
            var prodStatistic = "prodStic";
            var fields = new List<string>();
            fields.Add(proName + ".ProdLineId as ProdLineId");
            fields.Add(proName + ".ProdLine as ProdLineName");
            fields.Add(proName + ".ProdCategoryId as ProdCategoryId");
            fields.Add(proName + ".ProdCategory as ProdCategory"); 
            fields.Add("Count(*) as Count");
            fields.Add("Sum(case when " + prodStatistic + ".SedoCount is null then 0 else " + prodStatistic + ".SedoCount end) as SedoCount");

            var groupByFields = new List<string>() { "ProdLineId", "ProdLineName","ProdCategoryId", "ProdCategory" };
            var orderBy = " order by " + nameof(ProductEntity.SedoCount) + " desc,"+ nameof(ProductEntity.ProdLineId) + " asc";
            var extWhere = GetExtraWhereSql(condition.FilterStock, proName, condition.CompanyId, condition.WarehouseIds);
            var querySql = "select " + string.Join(",", fields) + " from product as " + proName + (condition.CompanyId > 0 ? $" join company_product as {companyProd} on {proName}.{nameof(ProductEntity.Id)} ={companyProd}.{nameof(CompanyProdEntity.ProdId)} and {companyProd}.{nameof(CompanyProdEntity.CompanyId)}={condition.CompanyId} and {companyProd}.{nameof(CompanyProdEntity.IsValid)}=1 "
                :"")
                + $" left join prod_statistic as {prodStatistic} on {proName}.{nameof(ProductEntity.Id)} = {prodStatistic}.{nameof(ProductStatisticEntity.ProdId)} and {prodStatistic}.{nameof(ProductStatisticEntity.IsValid)}=1 "
                + $"{(condition.CompanyId > 0 ? $"and {prodStatistic}.{nameof(ProductStatisticEntity.CompanyId)}={condition.CompanyId} " : "")}"
                + $" where {proName}.{nameof(ProductEntity.IsForbidSale)}=0  {extWhere}"
                + MatchChannelTypeWhereSql(proName, condition.ChannelTypeId)
                + " group by " + string.Join(",", groupByFields) + " " + orderBy;
            // Line id 0 or less is named "其它". A line's SedoCount is the sum over its category
            // rows, and lines and categories are both re-sorted in memory by descending sales,
            // then id.
            var lines = (await QueryAsync<ProductLine>(querySql)).GroupBy(p => new { id = p.ProdLineId, prolineName = p.ProdLineName }).Select(g => new ProductLineDto()
            {
                ProdLineId = g.Key.id,
                ProdLineName = g.Key.id > 0 ? g.Key.prolineName : "其它",
                SedoCount = g.Sum(r => r.SedoCount),
                ProductCategories = g.GroupBy(r => new { ProdCategoryId = r.ProdCategoryId, ProdCategory = r.ProdCategory,Count= r.Count,SedoCount=r.SedoCount }).Select(t => {
                    var pcd = new ProductCategoryDto();
                    pcd.Id = t.Key.ProdCategoryId??default;
                    // Category id 0 or null is named "其它"; a null category name with a positive id
                    // becomes an empty string.
                    pcd.Name = t.Key.ProdCategoryId > 0 ? t.Key.ProdCategory??"" : "其它";
                    pcd.Count = t.Key.Count;
                    pcd.SedoCount = t.Key.SedoCount;
                    return pcd;
                }).OrderByDescending(r=>r.SedoCount).ThenBy(r=>r.Id).ToList()
            }).OrderByDescending(r => r.SedoCount).ThenBy(r=>r.ProdLineId).ToList();
            return lines;
        }
    }
}
