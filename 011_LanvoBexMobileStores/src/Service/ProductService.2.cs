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
    public class ProductService:BaseService<long,ProductEntity>
    {
        public ProductService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }

        public override Func<ProductEntity, bool> ValidExpress()
        {
            return null;
        }

        /// <summary>
        /// Fills PinYin and FirstPinYin from SimpleName when present, otherwise from Name, so
        /// searches can match spelled-out pinyin and initials. Any exception here is swallowed, so
        /// a failing conversion leaves the entity saved without those fields rather than stopping
        /// the save.
        /// </summary>
        public override void SetDefaultProperty(SQLiteConnection connection, ProductEntity entity, bool isFull)
        {
            try
            {
                //设置拼音
                string pinyin = null;
                string firstPinyin = null;
                if(Extensions.Extensions.IsNull(entity.SimpleName) == false)
                {
                    // Syllables are joined with an empty separator and lowered, so a search typed
                    // as one lowercase run of letters can match with a plain like.
                    pinyin = EzPinyin.PinyinHelper.GetPinyin(entity.SimpleName, String.Empty)?.ToLower();
                    firstPinyin = EzPinyin.PinyinHelper.GetInitial(entity.SimpleName)?.ToLower();
                    
                }
                else
                {
                    pinyin = EzPinyin.PinyinHelper.GetPinyin(entity.Name, String.Empty)?.ToLower();
                    firstPinyin = EzPinyin.PinyinHelper.GetInitial(entity.Name)?.ToLower();
                }
                entity.PinYin = pinyin;
                entity.FirstPinYin = firstPinyin;
                // The extended product line is looked up only when isFull is false; with isFull
                // true the ExtProdLine fields are left as the entity already holds them.
                if (isFull == false)
                {
                    if (entity.ProdLineId.HasValue)
                    {
                        var extLine = connection.GetEntity<ExtProdLineShipEntity>(query => query.Where(r => r.ProdLineId == entity.ProdLineId.Value));
                        // With no matching row the ExtProdLine fields keep their existing values.
                        if (extLine != null)
                        {
                            entity.ExtProdLineId = extLine.ExtProdLineId;
                            entity.ExtProdLineName = extLine.ExtProdLineName;
                            entity.ExtProdLineCode = extLine.ExtProdLineCode;
                        }
                    }
                }
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// 获取商品分页信息
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="index"></param>
        /// <param name="pageSize"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<Tuple<long, List<ProductDto>>> GetPageListAsync(ProductQueryCondition condition, int index, int pageSize, CancellationToken cancellationToken = default)
        {
            var proName = "product";
            var favorite = "favorite";
            var companyProd = "cproduct";
            var prodStatistic = "prodStic"; //商品统计列表排序用
            var selectFields = GetProductDtoSelectFields(proName, favorite, prodStatistic);
            var queryInfo = GetProductQuery(condition, proName);
            var whereStockSql = GetExtraWhereSql(condition.FilterStock,proName, condition.CompanyId,condition.WarehouseIds);
            
            var sortFields = new List<string>() {"Count desc",proName+".IsWelnoto desc",proName+".ProdCategoryId asc",
                proName + ".Name asc", proName + ".Id asc" };
            string orderBy = " order by " + string.Join(",", sortFields) + " ";
            List<ProductDto> products = new List<ProductDto>();
            StringBuilder nameOrBarCodeJoinSql = new StringBuilder();
            if (condition.CompanyId.HasValue)
            {
                if (condition.CompanyId.Value > 0)
                {
                    nameOrBarCodeJoinSql.Append($" join company_product as {companyProd} on {proName}.{nameof(ProductEntity.Id)} = {companyProd}.{nameof(CompanyProdEntity.ProdId)} and {companyProd}.{nameof(CompanyProdEntity.CompanyId)}={condition.CompanyId} and {companyProd}.{nameof(CompanyProdEntity.IsValid)}=1 ");
                }
            }
            // Favourites become an inner join when IsFavorite is true, so only favourited products
            // are returned; otherwise a left join keeps every product and only drives the
            // IsFavorite flag. The UserId filter is added only for FavoriteUser above zero. Sales
            // statistics are always left joined, and limited to the company only when CompanyId is
            // above zero.
            var joinSql = $@" {nameOrBarCodeJoinSql} {(condition.IsFavorite.HasValue && condition.IsFavorite.Value ? "inner" : "left")} join user_product_favorite as {favorite} on {proName}.Id = {favorite}.ProdId and {favorite}.IsValid=1 and {favorite}.State <> 3 {(condition.FavoriteUser>0? $" and {favorite}.{nameof(UserProdFavoriteEntity.UserId)} = {condition.FavoriteUser}":"")}  left join prod_statistic as {prodStatistic} on {proName}.Id = {prodStatistic}.ProdId and {prodStatistic}.IsValid=1 {((condition.CompanyId.HasValue && condition.CompanyId.Value > 0) ? $"and {prodStatistic}.{nameof(ProductStatisticEntity.CompanyId)}={condition.CompanyId} " : "")}";

            await this.DbContext.RunInTransactionAsync((conn) => {
                //模糊查询
                if (Extensions.Extensions.IsNull(condition.NameOrCode) == false)
                {
                    condition.NameOrCode = condition.NameOrCode.Trim();
                    List<string[]> queryFields = new List<string[]>();
                    queryFields.Add(new string[] { nameof(ProductEntity.Name), nameof(ProductEntity.PinYin), nameof(ProductEntity.FirstPinYin) });
                    queryFields.Add(new string[] { nameof(ProductEntity.SimpleName) });
                    queryFields.Add(new string[] { nameof(ProductEntity.MinBarCode)});
                    queryFields.Add(new string[] { nameof(ProductEntity.AuxBarCode)});
                    queryFields.Add(new string[] { nameof(ProductEntity.Code) });
                    queryFields.Add(new string[] { nameof(ProductEntity.SapCode) });
                    // Tries each field group in turn and stops at the first one that returns rows,
                    // so a name or pinyin match hides any code or barcode match for the same text.
                    // If no group matches, products ends as the empty list from the last query.
                    foreach (var rf in queryFields)
                    {
                        var parameters = new List<object>();
                        // Each attempt starts from a fresh copy of the base filter parameters,
                        // because the like parameters differ per group and must follow the base
                        // ones in the same order as the placeholders.
                        parameters.AddRange(queryInfo.Item2.ToArray());
                        cancellationToken.ThrowIfCancellationRequested();
                        var subWhere = " and (" + string.Join(" or ", rf.Select(r => $"{proName}.{r} like ? ")) + ")";
                        if (rf.Length > 0)
                        {
                            // The search text is lowered for every group, including code and
                            // barcode fields, since rf always has at least one field.
                            condition.NameOrCode = condition.NameOrCode.ToLower();
                        }
                        // One "%text%" parameter per field in the group, matching the one "?" per
                        // field in subWhere.
                        parameters.AddRange(rf.Select(r => "%" + condition.NameOrCode + "%"));
                        var sql = $"select DISTINCT " + string.Join(",", selectFields) + " from product as " + proName + " " + joinSql +
                            $" {queryInfo.Item1} {subWhere} {whereStockSql} {orderBy}";
                        // Paging is skipped when explicit Ids are given, so the full id set comes
                        // back in one page. Index is 1-based: index 3 with pageSize 20 gives
                        // OFFSET 40.
                        if (condition.Ids == null || condition.Ids.Count <= 0)
                        {
                            sql += $" LIMIT {pageSize} OFFSET {((index - 1) * pageSize)}";
                        }
                        products = conn.Query<ProductDto>(sql, parameters.ToArray());
                        cancellationToken.ThrowIfCancellationRequested();
                        if (products?.Count > 0)
                        {
                            break;
                        }
                    }
                    cancellationToken.ThrowIfCancellationRequested();
                    // Returns from the transaction lambda only; the unit list below still runs on
                    // whatever the loop found.
                    return;
                }

                {
                    var sql = $"select DISTINCT " + string.Join(",", selectFields) + " from product as " + proName + " " + joinSql +
                              $" {queryInfo.Item1} {whereStockSql} {orderBy}";
                    if (condition.Ids == null || condition.Ids.Count <= 0)
                    {
                        sql += $" LIMIT {pageSize} OFFSET {((index - 1) * pageSize)}";
                    }
                    products = conn.Query<ProductDto>(sql, queryInfo.Item2.ToArray());
                    cancellationToken.ThrowIfCancellationRequested();
                }
            });

            // Builds the selectable units per product in the order base, aux, min.
            if (products?.Count > 0)
            {
                foreach (var r in products)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    var units = new List<ProductUnitItemDto>();
                    // Base unit always has factor 1.
                    if (r.BaseUnitId > 0)
                    {
                        units.Add(new ProductUnitItemDto()
                        {
                            UnitType = UnitTypeEnum.BaseUnit,
                            ProdId = r.Id,
                            UnitFactor = 1,
                            UnitId = r.BaseUnitId,
                            UnitName = r.BaseUnit,
                        });
                    }
                    // Aux unit is left out when its factor is 1 or equals MinFactor, since it
                    // would then duplicate the base or min unit in size.
                    if (r.AuxUnitId > 0 && r.AuxFactor != 1 && r.AuxFactor != r.MinFactor)
                    {
                        units.Add(new ProductUnitItemDto()
                        {
                            UnitType = UnitTypeEnum.AuxUnit,
                            ProdId = r.Id,
                            UnitFactor = r.AuxFactor,
                            UnitId = r.AuxUnitId,
                            UnitName = r.AuxUnitName,
                        });
                    }
                    if (r.MinUnitId > 0)
                    {
                        units.Add(new ProductUnitItemDto()
                        {
                            UnitType = UnitTypeEnum.MinUnit,
                            ProdId = r.Id,
                            UnitFactor = r.MinFactor,
                            UnitId = r.MinUnitId,
                            UnitName = r.MinUnitName,
                        });
                    }
                    r.Units = units;
                }
            }
            // The total count is always returned as 0; callers get only the page list.
            return new Tuple<long, List<ProductDto>>(0, products);
        }

        /// <summary>
        /// Builds the shared product where clause and its positional parameters. It always starts
        /// with "where" and IsForbidSale=0, so every later piece is appended with "and", and the
        /// parameter list order must follow the placeholder order.
        /// </summary>
        private Tuple<StringBuilder, List<object>> GetProductQuery(ProductQueryCondition condition, string proName)
        {
            StringBuilder sb = new StringBuilder();
            List<object> param = new List<object>();
            sb.Append(" where " + proName + ".IsForbidSale=? ");
            param.Add(0);
            // Barcode filtering here checks only MinBarCode, with a contains match.
            if (Extensions.Extensions.IsNull(condition.BarCode) == false)
            {
                sb.Append(" and " + proName + ".MinBarCode like ? ");
                param.Add("%" + condition.BarCode + "%");
            }
            if (condition.BusinessLineIds?.Count > 0)
            {
                sb.Append(" and " + proName + ".BusinessLineId in (" + string.Join(",", condition.BusinessLineIds.Select(r => "?")) + ") ");
                param.AddRange(condition.BusinessLineIds.Select(t => (object)t).ToList());
            }
            if (condition.ProdLineIds?.Count > 0)
            {
                sb.Append(" and " + proName + ".ProdLineId in (" + string.Join(",", condition.ProdLineIds.Select(r => "?")) + ") ");
                param.AddRange(condition.ProdLineIds.Select(t => (object)t).ToList());
            }
            if (condition.ProdBreedIds?.Count > 0)
            {
                sb.Append(" and " + proName + ".ProdBreedId in (" + string.Join(",", condition.ProdBreedIds.Select(r => "?")) + ") ");
                param.AddRange(condition.ProdBreedIds.Select(t => (object)t).ToList());
            }
            if (condition.ProdBrandIds?.Count > 0)
            {
                sb.Append(" and " + proName + ".ProdBrandId in (" + string.Join(",", condition.ProdBrandIds.Select(r => "?")) + ") ");
                param.AddRange(condition.ProdBrandIds.Select(t => (object)t).ToList());
            }
            if (condition.ProdCategoryIds?.Count > 0)
            {
                sb.Append(" and " + proName + ".ProdCategoryId in (" + string.Join(",", condition.ProdCategoryIds.Select(r => "?")) + ") ");
                param.AddRange(condition.ProdCategoryIds.Select(t => (object)t).ToList());
            }
            if (condition.ExtProdLineId.HasValue)
            {
                sb.Append($" and {proName}.{nameof(ProductEntity.ExtProdLineId)} = ?");
                param.Add(condition.ExtProdLineId.Value);
            }
            // An empty or null Ids list adds no filter, so it means all products, not none.
            if(condition.Ids?.Count > 0)
            {
                sb.Append($" and {proName}.Id in (" + string.Join(",", condition.Ids.Select(r => "?")) + ") ");
                param.AddRange(condition.Ids.Select(t => (object)t).ToList());
            }
            sb.Append(MatchChannelTypeWhereSql(proName, condition.ChannelTypeId));
            return new Tuple<StringBuilder, List<object>>(sb, param);
        }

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
        /// Groups products by extended product line, then by category with per-category product
        /// counts. The category name gets its count appended, for example "Snacks(12)"; a category
        /// id of 0 or null is shown as "其它".
        /// </summary>
        public async Task<List<ProductExtLineRetDto>> GetProductLinesAsync(ProductLineQueryCondition condition)
        {
            var proName = "product";
            var companyProd = "cproduct";
            var fields = new List<string>();
            fields.Add(proName + ".ExtProdLineId as ExtProdLineId");
            fields.Add(proName + ".ExtProdLineName as ExtProdLineName");
            fields.Add(proName + ".ExtProdLineCode as ExtProdLineCode");
            fields.Add(proName + ".ProdCategoryId as ProdCategoryId");
            fields.Add(proName + ".ProdCategory as ProdCategory");
            var groupByFields = new List<string>() { "ExtProdLineId", "ExtProdLineName", "ExtProdLineCode", "ProdCategoryId", "ProdCategory" };
            
            var extWhere = GetExtraWhereSql(condition.FilterStock, proName, condition.CompanyId, condition.WarehouseIds);
            StringBuilder sbWhere = new StringBuilder(" where ");
            if (condition.ProdIds?.Count > 0)
            {
                // Product ids are joined straight into the SQL, so this query is run with no
                // parameters.
                sbWhere.Append(proName + ".Id in (" + string.Join<long>(',', condition.ProdIds) + ") and ");
            }
            sbWhere.Append(proName + ".IsForbidSale=0 ");
            var querySql = "select " + string.Join(",", fields) + ",Count(*) as Count from product as " + proName + (condition.CompanyId > 0 ? $" join company_product as {companyProd} on {proName}.{nameof(ProductEntity.Id)} ={companyProd}.{nameof(CompanyProdEntity.ProdId)} and {companyProd}.{nameof(CompanyProdEntity.CompanyId)}={condition.CompanyId} and {companyProd}.{nameof(CompanyProdEntity.IsValid)}=1 " : "") + $" {sbWhere}  {extWhere}  "
                + MatchChannelTypeWhereSql(proName, condition.ChannelTypeId)
                + "  group by " + string.Join(",", groupByFields);
            var lines = (await QueryAsync<ProductExtLine>(querySql,new object[] {  })).GroupBy(p => new { p.ExtProdLineId, p.ExtProdLineCode,p.ExtProdLineName }).Select(g => new ProductExtLineRetDto()
            {
                ExtProdLineId = g.Key.ExtProdLineId,
                ExtProdLineCode = g.Key.ExtProdLineCode,
                ExtProdLineName = g.Key.ExtProdLineName,
                ProductCategories = g.GroupBy(r => new {ProdCategoryId=r.ProdCategoryId,ProdCategory=r.ProdCategory,Count=r.Count }).Select(t => {
                    var pcd = new ProductCategoryDto();
                    pcd.Id = t.Key.ProdCategoryId ?? default;
                    pcd.Name = (t.Key.ProdCategoryId > 0 ? t.Key.ProdCategory??"" : "其它") + $"({t.Key.Count})";
                    return pcd;
                }).OrderBy(r=>r.Id).ToList()
            }).OrderBy(r=>r.ExtProdLineCode).ToList();

            // The line with ExtProdLineId 0 is moved to the end, then the one with -1 after it, so
            // those two always close the list in that order whatever their codes.
            var noIndex = lines.FindIndex(r => r.ExtProdLineId == 0);
            if (noIndex != -1)
            {
                var no = lines[noIndex];
                lines.RemoveAt(noIndex);
                lines.Add(no);
            }
            var wsIndex = lines.FindIndex(r => r.ExtProdLineId == -1);
            if (wsIndex != -1)
            {
                var ws = lines[wsIndex];
                lines.RemoveAt(wsIndex);
                lines.Add(ws);
            }
            return lines;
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
        /// 获取库存数量、库存重量合计
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<ProductStockSummaryDto> SumProductStock(ProductStockQueryDto condition, CancellationToken cancellationToken = default)
        {
            // Totals usable stock over the filtered rows in min-factor units and in weight.
            cancellationToken.ThrowIfCancellationRequested();
            var prodName = "product";
            var stockName = "stock";
            var selectSqlFields = new List<string>() { 
                $"Sum({stockName}.{nameof(StockBalanceEntity.UsableQty)}/{prodName}.{nameof(ProductEntity.MinFactor)}) as {nameof(ProductStockSummaryDto.TotalQuantity)}",
                $"Sum({stockName}.{nameof(StockBalanceEntity.UsableQty)}/{prodName}.{nameof(ProductEntity.MinFactor)}*{nameof(ProductDto.WgtFactor)}) as {nameof(ProductStockSummaryDto.TotalWeight)}"
            };
            var productStock = GetProductStock(prodName, stockName, condition);
            var querySql = "select " + string.Join(",", selectSqlFields) + " from product as " + prodName +
                $" join ic_stock_bal as {stockName} on {prodName}.{nameof(ProductEntity.Id)}={stockName}.{nameof(StockBalanceEntity.ProdId)}" + productStock.Item1;
            cancellationToken.ThrowIfCancellationRequested();
            // The aggregate query always returns one row, so FirstOrDefault has a row to round.
            var stockSummary = (await QueryAsync<ProductStockSummaryDto>(querySql, productStock.Item2.ToArray())).FirstOrDefault();
            // Weight is kept to 6 decimals and quantity to 4, both rounding halves away from zero.
            stockSummary.TotalWeight = decimal.Round(stockSummary.TotalWeight, 6, MidpointRounding.AwayFromZero);
            stockSummary.TotalQuantity = decimal.Round(stockSummary.TotalQuantity, 4, MidpointRounding.AwayFromZero);
            cancellationToken.ThrowIfCancellationRequested();
            return stockSummary;
        }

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
        /// 获取商品中存在的品牌
        /// </summary>
        /// <param name="productLineId"></param>
        /// <returns></returns>
        public async Task<List<ProductBrandRetDto>> QueryBrandDtosAsync(long[] productLineId, CancellationToken cancellationToken = default)
        {
            var prod = "prod";
            var prodStatistic = "prodStic";
            var fields = new List<string>();
            fields.Add("case when ProdBrandId IS NULL THEN 0 ELSE ProdBrandId END as ProdBrandId");
            // An empty brand name is shown as "其它"; a null name is passed through unchanged.
            fields.Add("case when ProdBrand = '' THEN '其它' ELSE ProdBrand END as ProdBrandName");
            fields.Add($"Sum(case when {prodStatistic}.{nameof(ProductStatisticEntity.SedoCount)} is null then 0 else {prodStatistic}.{nameof(ProductStatisticEntity.SedoCount)} end) as SedoCount");
            // Statistics are not limited to a company here, so sales counts are summed over every
            // valid statistics row of each product.
            var querySql = new StringBuilder("select " + string.Join(",", fields) + " from product as " + prod + $" left join prod_statistic as {prodStatistic} on {prod}.{nameof(ProductEntity.Id)} = {prodStatistic}.{nameof(ProductStatisticEntity.ProdId)} and {prodStatistic}.{nameof(ProductStatisticEntity.IsValid)}=1");
            var querySqlParameters = new List<object>();
            querySql.Append($" where {nameof(ProductEntity.IsForbidSale)}=? ");
            querySqlParameters.Add(0);
            if (productLineId !=null && productLineId.Any())
            {
                querySql.Append($" and {nameof(ProductEntity.ProdLineId)} in ("+ string.Join(",", productLineId.Select(r=>"?")) + ")");
                querySqlParameters.AddRange(productLineId.Select(r => (object)r));
            }
            var orderBy = $" order by {nameof(ProductEntity.SedoCount)} desc, {nameof(ProductEntity.ProdBrandId)} asc";
            querySql.Append(" group by ProdBrandId,ProdBrandName " + orderBy);
            cancellationToken.ThrowIfCancellationRequested();
            var lines = (await QueryAsync<ProductBrandRetDto>(querySql.ToString(), querySqlParameters.ToArray()));
            return lines;
        }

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
