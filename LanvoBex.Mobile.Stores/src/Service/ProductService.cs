/*
 * Reads and prepares product data in a local SQLite store, building most queries as SQL text. On
 * save, Before and SetDefaultProperty adjust each entity: a SimpleName of two single quotes falls
 * back to Name, pinyin fields are derived, and incremental rows pick up extended product-line
 * fields from a lookup table. The list, stock and catalogue queries share a few builders.
 * GetProductQuery returns a WHERE builder plus positional parameters in placeholder order,
 * GetExtraWhereSql adds an in-stock EXISTS clause, and callers put joins, ordering and paging
 * around them. Channel filtering resolves a customer channel to the SapCodes of products not
 * offered through it.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using EzPinyin;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Models.Inventory;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Data.Request.Inventory;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class ProductService : BaseService<long, ProductEntity>
    {
        /// <summary>
        /// Channel type codes keyed by number. GetNotAvailableProductSapCodesAsync reads only its
        /// values, as the set of BL001 codes that keep a product available in the CP pass; the keys
        /// play no part there.
        /// </summary>
        private static readonly Dictionary<long, string> CustomizedChannelsOfCp = new Dictionary<long, string>
        {
            [1] = "17679",
            [2] = "17678",
            [3] = "17681",
            [4] = "17680",
            [5] = "30456",
            [1019] = "237159"
        };

        /// <summary>
        /// Rank order for sorting by ExtProdLineName in GetPageListAsync. The name at position i
        /// ranks i + 1, so the eight names rank 1 to 8, and every other name, or null, ranks 9 and
        /// sorts after them.
        /// </summary>
        private static readonly string[] ProdExLineNameOrder = { "食用油", "大米", "面粉", "挂面", "调味品", "杂粮", "日化", "酵母" };
        private static readonly Dictionary<long, string> CustomizedChannelsOfFb = new Dictionary<long, string>
        {
            [5] = "30456"
        };
        private static readonly List<ProductCustomizedChannelType> ProductCustomizedChannelTypes = new List<ProductCustomizedChannelType>();

        /// <summary>
        /// Runs over the incoming batch before the base implementation handles it. A SimpleName
        /// that is exactly two single-quote characters is replaced by Name; null, empty and all
        /// other values pass through untouched. Items are changed in place, and the same list is
        /// handed on to the base method.
        /// </summary>
        public override List<ProductEntity> Before(SQLiteConnection connection, List<ProductEntity> items, bool isFull, CancellationToken cancellationToken = default)
        {
            foreach (var item in items)
            {
                if (string.Equals(item.SimpleName, "''"))
                {
                    item.SimpleName = item.Name;
                }
            }
            return base.Before(connection, items, isFull, cancellationToken);
        }

        public ProductService(DbContextBase dbContextBase) : base(dbContextBase) { }

        public override Func<ProductEntity, bool> ValidExpress()
        {
            return null;
        }

        /// <summary>
        /// Fills derived fields on one entity. PinYin and FirstPinYin come from SimpleName when
        /// IsNull reports it set, otherwise from Name, and are stored lower-case. On a full
        /// download the method stops there. On an incremental one, a product with a ProdLineId also
        /// copies the extended product-line id, name and code from the first matching
        /// ExtProdLineShipEntity row. Any exception is caught and not rethrown, so fields assigned
        /// before it stay set and the caller sees no error.
        /// </summary>
        public override void SetDefaultProperty(SQLiteConnection connection, ProductEntity entity, bool isFull)
        {
            try
            {
                string newPinYin;
                string firstPinYin;

                if (!entity.SimpleName.IsNull())
                {
                    // The ?. keeps a null result from the helper null instead of throwing on
                    // ToLower.
                    newPinYin = PinyinHelper.GetPinyin(entity.SimpleName, string.Empty)?.ToLower();
                    firstPinYin = PinyinHelper.GetInitial(entity.SimpleName, null)?.ToLower();
                }
                else
                {
                    newPinYin = PinyinHelper.GetPinyin(entity.Name, string.Empty)?.ToLower();
                    firstPinYin = PinyinHelper.GetInitial(entity.Name, null)?.ToLower();
                }

                entity.PinYin = newPinYin;
                entity.FirstPinYin = firstPinYin;
                if (isFull)
                {
                    return;
                }
                //只有非全量下载数据且该产品有产品线Id的情况下才需要更新扩展产品线Id
                if (!entity.ProdLineId.HasValue)
                {
                    return;
                }
                // Looks up the mapping row for this product line. When none exists, the three
                // extended fields keep the values the entity arrived with.
                var linship = connection.GetEntity<ExtProdLineShipEntity>(query => query.Where(r => r.ProdLineId == entity.ProdLineId.Value));
                if (linship != null)
                {
                    entity.ExtProdLineId = linship.ExtProdLineId;
                    entity.ExtProdLineName = linship.ExtProdLineName;
                    entity.ExtProdLineCode = linship.ExtProdLineCode;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns one page of products as ProductDto rows. The SQL is assembled from shared
        /// pieces: select fields over three aliases, GetProductQuery's WHERE and parameters, the
        /// optional in-stock clause, an ORDER BY and a list of joins. It runs in a transaction, and
        /// each returned product then gets its unit list. With a search text, several column groups
        /// are tried in turn, and the first group that returns rows wins.
        /// </summary>
        public async Task<Tuple<long, List<ProductDto>>> GetPageListAsync(ProductQueryCondition condition, int index, int pageSize, CancellationToken cancellationToken = default)
        {
            var allCounts = 0L;

            // Table aliases shared by the select list, the joins and the WHERE text. Renaming one
            // means renaming it in all three places, or the generated SQL names an alias the query
            // does not define.
            const string product = "product";
            const string favorite = "favorite";
            const string prodStatistic = "prodStic";

            var selectFields = GetProductDtoSelectFields(product, favorite, prodStatistic);

            // where is a StringBuilder that begins with WHERE. parameters holds its placeholder
            // values in the order the ? marks appear, and anything appended to the SQL after where
            // must add its values after these.
            var (@where, parameters) = GetProductQuery(condition, product);
            // Empty unless FilterStock is set, CompanyId is positive and at least one warehouse id
            // is given. Otherwise it is an AND EXISTS clause that keeps products with positive
            // usable stock in those warehouses.
            var stockWhere = GetExtraWhereSql(condition.FilterStock, product, condition.CompanyId, condition.WarehouseIds);

            string orderBy;
            if (condition.IsOrderByExtProdLine)
            {//按扩展产品线排序
                // Builds the CASE arms, e.g. " when '<first name>' then 1 ... when '<eighth name>'
                // then 8". The ORDER BY therefore ranks known names in array order and sends all
                // others to the else value 9.
                var when = string.Join(" ", ProdExLineNameOrder.Select((extName, extIndex) => $" when '{extName}' then {extIndex + 1}"));
                orderBy = $"order by case product.ExtProdLineName{when} else {ProdExLineNameOrder.Length + 1} end asc";
            }
            else
            {
                // Frequency sort terms lead, most specific first, and each turns a missing
                // frequency into 0. Each term is added under the same condition as its LEFT JOIN
                // below: customer when CustId > 0, company when CompanyId > 0, general always. So
                // the ORDER BY only names tables the query joins.
                var orderByFields = new List<string>();
                const string custFreqName = "(product_customer_use_frequency.Frequency)";
                const string companyFreqName = "product_company_use_frequency.Frequency";
                const string useFreqName = "product_use_frequency.Frequency";
                //有客户
                if (condition.CustId > 0)
                {
                    var field = $"case when {custFreqName} is null then 0 else {custFreqName} end desc";
                    orderByFields.Add(field);
                }
                //有公司
                if (condition.CompanyId > 0)
                {
                    var field = $"case when {companyFreqName} is null then 0 else {companyFreqName} end desc";
                    orderByFields.Add(field);
                }
                var useFreqField = $"case when {useFreqName} is null then 0 else {useFreqName} end desc";
                orderByFields.Add(useFreqField);
                // Tie-breakers follow. Count is the SedoCount alias from the select list, then
                // IsWelnoto descending, category, name and finally product.Id, so rows with equal
                // earlier keys still keep a fixed order from page to page.
                orderByFields.AddRange(new[] { "Count desc", "product.IsWelnoto desc", "product.ProdCategoryId asc", "product.Name asc", "product.Id asc" });
                orderBy = " ORDER BY " + string.Join(",", orderByFields) + " ";
            }

            var products = new List<ProductDto>();
            var joins = new List<string>();
            // The pcs and pcd aliases are only joined here. GetProductQuery names pcs and pcd only
            // when ExtProdLineId is set and is neither 0 nor -1.
            if (!(condition.ExtProdLineId.In(0L, -1L)))
            {
                joins.Add("LEFT JOIN product_catalog_statistics as pcs on product.Id = pcs.ProductId ");
                joins.Add("LEFT JOIN product_catalog_detail AS pcd ON pcs.CatalogId = pcd.CatalogId AND pcd.Name = pcs.DetailName");
            }
            joins.Add(" LEFT JOIN product_use_frequency on product_use_frequency.ProdId = product.Id ");
            if (condition.CustId > 0)
            {
                // Customer and company ids are written into the SQL as numbers rather than
                // parameters. They add nothing to the parameter list and do not disturb the
                // placeholder order.
                joins.Add($" LEFT JOIN {"product_customer_use_frequency"} on {"product_customer_use_frequency"}.{"CustId"} = {condition.CustId} AND " +
                          $" product_customer_use_frequency.ProdId = product.Id ");
            }
            if (condition.CompanyId > 0)
            {
                joins.Add($" LEFT JOIN {"product_company_use_frequency"} on {"product_company_use_frequency"}.{"CompanyId"} = {condition.CompanyId} AND " +
                          $" product_company_use_frequency.ProdId = product.Id ");
                // This is an inner join, so with a company only products that have a valid
                // company_product row for it are listed. The statistics join is scoped to the same
                // company, so Count reflects that company.
                joins.Add($"JOIN company_product as {"cproduct"} on {"product"}.Id = {"cproduct"}.ProdId " +
                          $"AND {"cproduct"}.CompanyId={condition.CompanyId} AND {"cproduct"}.IsValid=1 ");
                joins.Add($"LEFT JOIN prod_statistic AS {prodStatistic} ON {product}.Id = {prodStatistic}.ProdId " +
                    $"AND {prodStatistic}.IsValid = 1 AND {prodStatistic}.CompanyId = {condition.CompanyId} ");
            }
            else
            {
                // Without a company, the statistics join has no company condition and matches any
                // valid prod_statistic row for the product.
                joins.Add($"LEFT JOIN prod_statistic AS prodStic ON product.Id = prodStic.ProdId " +
                          $"AND prodStic.IsValid = 1 ");
            }
            // IsFavorite == true makes the favourite join INNER, keeping only favourited products.
            // Otherwise it is LEFT, and the IsFavorite select column is 1 only where a match
            // exists. Rows with State 3 never count as favourites.
            var favoriteJoinType = condition.IsFavorite == true ? "INNER" : "LEFT";
            // With a positive FavoriteUser, only that user's favourites match. Without one, a
            // favourite by any user marks the product.
            if (condition.FavoriteUser > 0)
            {
                joins.Add($"{favoriteJoinType} JOIN user_product_favorite AS {favorite} on {product}.Id = {favorite}.ProdId AND {favorite}.IsValid = 1" +
                          $" AND {favorite}.State <> 3 AND {favorite}.UserId = {condition.FavoriteUser}");
            }
            else
            {
                joins.Add($"{favoriteJoinType} JOIN user_product_favorite AS favorite on product.Id = favorite.ProdId AND favorite.IsValid = 1" +
                          " AND favorite.State <> 3 ");
            }
            // Only when both customer type and market are positive must the product be on that
            // market's valid sale list; the flag checks below narrow this join further.
            if (condition.CustTypeId > 0 && condition.StandardMarketId > 0)
            {
                joins.Add($"JOIN standard_market_sale_prod as {"standardMarket"}  on {product}.Id = {"standardMarket"}.ProdId" +
                    $" AND {"standardMarket"}.IsValid = 1  AND {"standardMarket"}.MarketId = {condition.StandardMarketId}");
                var custId = (CustomerTypeEnum)condition.CustTypeId.Value;
                // RegionType is compared against two fixed codes to pick the city or the town flag
                // columns. Any other value, or a customer type missing from the switch, adds no
                // flag condition. The flag text is added as its own join entry directly after the
                // standardMarket JOIN, so it extends that join's ON clause. Putting another join
                // between them would attach the flag to the wrong join.
                var isCity = condition.RegionType == "56165";
                var isTown = condition.RegionType == "56166";
                if (isCity)
                {
                    switch (custId)
                    {
                        // B and A share the same flag column.
                        case CustomerTypeEnum.B:
                        case CustomerTypeEnum.A:
                            joins.Add("AND standardMarket.IsCityAB=1");
                            break;
                        case CustomerTypeEnum.C:
                            joins.Add("AND standardMarket.IsCityC=1");
                            break;
                        case CustomerTypeEnum.L:
                            joins.Add("AND standardMarket.IsCityL=1");
                            break;
                        case CustomerTypeEnum.CG:
                            joins.Add("AND standardMarket.IsCityCirculateWholesale=1");
                            break;
                        case CustomerTypeEnum.GY:
                            joins.Add("AND standardMarket.IsCityOils=1");
                            break;
                        case CustomerTypeEnum.SXS:
                            joins.Add("AND standardMarket.IsCityFresh=1");
                            break;
                        case CustomerTypeEnum.BLL:
                            joins.Add("AND standardMarket.IsCityConvenienceStore=1");
                            break;
                        case CustomerTypeEnum.NCS:
                            joins.Add("AND standardMarket.IsCityFarmerMkt=1");
                            break;
                    }
                }
                if (isTown)
                {
                    switch (custId)
                    {
                        case CustomerTypeEnum.B:
                        case CustomerTypeEnum.A:
                            joins.Add("AND standardMarket.IsTownAB=1");
                            break;
                        case CustomerTypeEnum.C:
                            joins.Add("AND standardMarket.IsTownC=1");
                            break;
                        case CustomerTypeEnum.L:
                            joins.Add("AND standardMarket.IsTownL=1");
                            break;
                        case CustomerTypeEnum.CG:
                            joins.Add("AND standardMarket.IsTownCirculateWholesale=1");
                            break;
                        case CustomerTypeEnum.GY:
                            joins.Add("AND standardMarket.IsTownOils=1");
                            break;
                        case CustomerTypeEnum.SXS:
                            joins.Add("AND standardMarket.IsTownFresh=1");
                            break;
                        case CustomerTypeEnum.BLL:
                            joins.Add("AND standardMarket.IsTownConvenienceStore=1");
                            break;
                        case CustomerTypeEnum.NCS:
                            joins.Add("AND standardMarket.IsTownFarmerMkt=1");
                            break;
                    }
                }
            }

            // The query runs inside RunInTransactionAsync on the connection it passes in. The
            // lambda stores its rows in the outer products variable, which is read after the
            // await.
            await DbContext.RunInTransactionAsync(conn =>
            {
                // Search mode matches the trimmed, lower-cased text as a substring against six
                // column groups in a fixed order: name and pinyin forms, simple name, minimum
                // barcode, auxiliary barcode, code, then SapCode. The loop stops at the first
                // group that returns any row, so a name hit hides barcode or code hits for the
                // same text.
                if (!condition.NameOrCode.IsNull())
                {
                    condition.NameOrCode = condition.NameOrCode.Trim();
                    var props = new List<string[]>
                    {
                        new[] {"Name","PinYin","FirstPinYin"},
                        new[] {"SimpleName"},
                        new[] {"MinBarCode" },
                        new[] {"AuxBarCode" },
                        new[] {"Code"},
                        new[] {"SapCode"},
                    };
                    foreach (var prop in props)
                    {
                        cancellationToken.ThrowIfCancellationRequested();
                        // For the first group this yields " AND (product.Name LIKE ? OR
                        // product.PinYin LIKE ? OR product.FirstPinYin LIKE ? )", with one
                        // placeholder per column.
                        var nameAndSapCodeSql = $" AND ({string.Join(" OR ", prop.Select(r => $"{product}.{r} LIKE ? "))})";
                        if (prop.Length > 0)
                        {
                            condition.NameOrCode = condition.NameOrCode.ToLower();
                        }
                        parameters.AddRange(prop.Select(r => $"%{condition.NameOrCode}%"));
                        var builder = new StringBuilder();
                        builder.AppendLine("SELECT DISTINCT ");
                        builder.AppendLine(string.Join(",", selectFields));
                        builder.AppendLine("FROM product AS product ");
                        foreach (var join in joins)
                        {
                            builder.AppendLine(join);
                        }
                        builder.Append(where);
                        builder.AppendLine(nameAndSapCodeSql);
                        builder.AppendLine(stockWhere);
                        builder.AppendLine(orderBy);
                        // && binds tighter than ||. Paging applies when Ids is null or empty, or
                        // when IgnorePage is set and fewer than 1024 ids are given, so five ids
                        // without IgnorePage return every match unpaged. index is 1-based: index 3
                        // with pageSize 20 gives OFFSET 40.
                        if (condition.Ids == null || condition.Ids.Count == 0 || condition.IgnorePage && condition.Ids.Count < 1024)
                        {
                            builder.AppendLine($" LIMIT {pageSize} OFFSET {(index - 1) * pageSize}");
                        }

                        var productSql = builder.ToString();
                        products = conn.Query<ProductDto>(productSql, parameters.ToArray());

                        cancellationToken.ThrowIfCancellationRequested();
                        // An empty result moves on to the next column group. After the last group,
                        // products holds that group's result, which may be empty.
                        if (products?.Count > 0)
                        {
                            break;
                        }
                    }
                    cancellationToken.ThrowIfCancellationRequested();
                }
                else
                {
                    // Browse mode runs one query, paged whenever Ids is null or empty. Unlike
                    // search mode it does not consult IgnorePage, and any non-empty Ids list
                    // returns all matching rows.
                    var builder = new StringBuilder();
                    builder.AppendLine("SELECT DISTINCT ");
                    builder.AppendLine(string.Join(",", selectFields));
                    builder.AppendLine("FROM product AS product ");
                    foreach (var join in joins)
                    {
                        builder.AppendLine(join);
                    }
                    builder.Append(where);
                    builder.AppendLine(stockWhere);
                    builder.AppendLine(orderBy);
                    if (condition.Ids == null || condition.Ids.Count < 1)
                    {
                        builder.AppendLine($" LIMIT {pageSize} OFFSET {(index - 1) * pageSize}");
                    }

                    var productSql = builder.ToString();
                    products = conn.Query<ProductDto>(productSql, parameters.ToArray());
                    cancellationToken.ThrowIfCancellationRequested();
                }
            });

            // Builds each product's Units in base, auxiliary, minimum order, and the base unit
            // always has factor 1. The auxiliary unit is skipped when its factor is 1 or equals
            // MinFactor, because it would then repeat the base or the minimum unit's factor. For
            // example, AuxFactor 12 with MinFactor 12 yields only base and minimum. A product with
            // no positive unit ids gets an empty list.
            if (products?.Count > 0)
            {
                foreach (var product1 in products)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    var units = new List<ProductUnitItemDto>();
                    if (product1.BaseUnitId > 0)
                    {
                        units.Add(new ProductUnitItemDto
                        {
                            UnitType = UnitTypeEnum.BaseUnit,
                            ProdId = product1.Id,
                            UnitFactor = 1.0M,
                            UnitId = product1.BaseUnitId,
                            UnitName = product1.BaseUnit
                        });
                    }
                    if (product1.AuxUnitId > 0 && product1.AuxFactor != 1 && product1.AuxFactor != product1.MinFactor)
                    {
                        units.Add(new ProductUnitItemDto
                        {
                            UnitType = UnitTypeEnum.AuxUnit,
                            ProdId = product1.Id,
                            UnitFactor = product1.AuxFactor,
                            UnitId = product1.AuxUnitId,
                            UnitName = product1.AuxUnitName
                        });
                    }
                    if (product1.MinUnitId > 0)
                    {
                        units.Add(new ProductUnitItemDto
                        {
                            UnitType = UnitTypeEnum.MinUnit,
                            ProdId = product1.Id,
                            UnitFactor = product1.MinFactor,
                            UnitId = product1.MinUnitId,
                            UnitName = product1.MinUnitName
                        });
                    }
                    product1.Units = units;
                }
            }

            return new Tuple<long, List<ProductDto>>(allCounts, products);
        }

        /// <summary>
        /// Builds the shared WHERE clause and its positional parameters. It always starts with
        /// valid, not-forbidden products, then appends one clause for each filter that is set. Each
        /// clause pushes its values right after writing its ? marks, so list order matches
        /// placeholder order; e.g. BusinessLineIds [3, 7] adds "in (?,?)" and then 3 and 7. Null or
        /// empty id lists add nothing. The builder is returned open so callers can append more
        /// conditions.
        /// </summary>
        private Tuple<StringBuilder, List<object>> GetProductQuery(ProductQueryCondition condition, string proName)
        {
            var builder = new StringBuilder();
            var parameters = new List<object>();

            // IsForbidSale is bound through a parameter with value 0, so 0 is the first entry of
            // every parameter list this method returns.
            builder.Append($" WHERE {proName}.IsValid = 1 and {proName}.IsForbidSale=? ");
            parameters.Add(0);
            if (condition.IsLimitNotWelnoto)
            {
                builder.Append($" AND {proName}.IsWelnoto = ?");
                parameters.Add(0);
            }
            // Substring match on MinBarCode only.
            if (!condition.BarCode.IsNull())
            {
                builder.AppendLine($" AND {proName}.MinBarCode like ? ");
                parameters.Add($"%{condition.BarCode}%");
            }

            if (condition.BusinessLineIds?.Count > 0)
            {
                builder.AppendLine($" and {proName}.BusinessLineId in ({string.Join(",", condition.BusinessLineIds.Select(r => "?"))}) ");
                parameters.AddRange(condition.BusinessLineIds.Select(t => (object)t).ToList());
            }
            if (condition.ProdLineIds?.Count > 0)
            {
                builder.AppendLine($" and {proName}.ProdLineId in ({string.Join(",", condition.ProdLineIds.Select(r => "?"))}) ");
                parameters.AddRange(condition.ProdLineIds.Select(t => (object)t).ToList());
            }
            if (condition.ProdBreedIds?.Count > 0)
            {
                builder.AppendLine($" and {proName}.ProdBreedId in ({string.Join(",", condition.ProdBreedIds.Select(r => "?"))}) ");
                parameters.AddRange(condition.ProdBreedIds.Select(t => (object)t).ToList());
            }
            if (condition.ProdBrandIds?.Count > 0)
            {
                builder.AppendLine($" and {proName}.ProdBrandId in ({string.Join(",", condition.ProdBrandIds.Select(r => "?"))}) ");
                parameters.AddRange(condition.ProdBrandIds.Select(t => (object)t).ToList());
            }
            if (condition.ProdCategoryIds?.Count > 0)
            {
                // When ExtProdLineId is null, 0 or -1, category ids are matched against the
                // product's own category. Otherwise they are matched against catalogue detail ids
                // through the pcd join.
                if (condition.ExtProdLineId == null || condition.ExtProdLineId.In(0L, -1L))
                {
                    builder.AppendLine($" and {proName}.ProdCategoryId in ({string.Join(",", condition.ProdCategoryIds.Select(r => "?"))}) ");
                }
                else
                {
                    builder.AppendLine($" and pcd.Id in ({string.Join(",", condition.ProdCategoryIds.Select(r => "?"))})");
                }
                parameters.AddRange(condition.ProdCategoryIds.Select(t => (object)t).ToList());
            }

            // null and 0 add no filter, and -1 matches products whose own ExtProdLineId is -1. Any
            // other value filters on pcs.CatalogId, which exists because GetPageListAsync joins
            // pcs for such values. Callers that never set ExtProdLineId, such as GetProductStock,
            // therefore never reference pcs or pcd.
            switch (condition.ExtProdLineId)
            {
                case null: break;
                case -1:
                    builder.AppendLine($" and {proName}.ExtProdLineId = ?");
                    parameters.Add(condition.ExtProdLineId.Value);
                    break;
                case 0: break;
                default:
                    builder.AppendLine($" and pcs.{nameof(ProductCatalogStatisticsEntity.CatalogId)} = ?");
                    parameters.Add(condition.ExtProdLineId.Value);
                    break;
            }

            // Ids become a parameterised in-list. GetPageListAsync's paging checks read the same
            // list to decide whether to add LIMIT.
            if (condition.Ids?.Count > 0)
            {
                builder.AppendLine($" and {proName}.Id in ({string.Join(",", condition.Ids.Select(r => "?"))}) ");
                parameters.AddRange(condition.Ids.Select(t => (object)t).ToList());
            }
            return new Tuple<StringBuilder, List<object>>(builder, parameters);
        }

        /// <summary>
        /// Select list for the product list query, and its aliases must match the joins. Null brand
        /// and category ids become 0, a missing statistics row gives Count 0, and IsFavorite is 1
        /// whenever the favourite join found a row. GetPageListAsync always joins both the
        /// statistics and favourite aliases, so every column resolves.
        /// </summary>
        private static List<string> GetProductDtoSelectFields(string proName, string favorite, string prodStatistic)
        {
            return new List<string>
            {
                proName + ".AuxBarCode",
                proName + ".CustChannelTypeId",
                proName + ".BarCode",
                proName + ".BaseSpec",
                proName + ".BaseVolume",
                proName + ".BusinessLine",
                proName + ".Code",
                proName + ".Id",
                proName + ".Name",
                proName + ".SimpleName",
                proName + ".SapCode",
                proName + ".MinBarCode",
                proName + ".ExtProdLineId",
                proName + ".IsValid",
                proName + ".MinFactor",
                proName + ".MinUnitName",
                proName + ".MinUnitId",
                proName + ".BaseUnitId",
                proName + ".BaseUnit",
                proName + ".AuxUnitId",
                proName + ".AuxUnitName",
                proName + ".AuxFactor",
                proName + ".WgtFactor",
                proName + ".PhotoPathUrl",
                proName + ".IsMall",
                proName + ".IsWelnoto",
                proName + ".ProdLineId",
                $" case when {proName}.ProdBrandId is null then 0 else {proName}.ProdBrandId end as ProdBrandId",
                $"COALESCE({proName}.ProdCategoryId, 0) AS ProdCategoryId",
                $" case when {prodStatistic}.SedoCount is null then 0 else {prodStatistic}.SedoCount end as Count",
                proName + ".IsWeight",
                proName + ".BaseUsableQty",
                $" case when {favorite}.ProdId is null then 0 else 1 end as IsFavorite"
            };
        }

        /// <summary>
        /// Builds the catalogue tree. Each classification becomes a group whose categories are the
        /// detail rows with its CatalogId. Each category carries the ids of products linked through
        /// product_catalog_statistics under the key "CatalogId::DetailName", e.g. "4::&lt;detail
        /// name&gt;". Categories without products are dropped, and then groups left without
        /// categories. The group returned by GetNotWelnotoCatalogAsync, if any, is appended last,
        /// with product ids filled from products whose ExtProdLineId is -1.
        /// </summary>
        public async Task<List<ProductExtLineRetDto>> GetProductLinesAsync(ProductLineQueryCondition condition)
        {
            var relations = await QueryExtCatalogRelationAsync();
            var level1 = await DbContext.Table<ProductCatalogClassificationEntity>().ToListAsync();
            var level2 = await DbContext.Table<ProductCatalogDetailEntity>().ToListAsync();
            // Adds a classification with id -2 unless one is already stored, so detail rows filed
            // under -2 still get a group. That group appears in the result only if such details
            // have products.
            if (level1.All(t => t.Id != -2L))
            {
                level1.Add(new ProductCatalogClassificationEntity
                {
                    Id = -2L,
                    Name = "其他",
                    Code = "OtherCatalog"
                });
            }

            var result = new List<ProductExtLineRetDto>();
            foreach (var entity in level1)
            {
                var dto = new ProductExtLineRetDto
                {
                    ExtProdLineId = entity.Id,
                    ExtProdLineCode = entity.Code,
                    ExtProdLineName = entity.Name,
                    ProductCategories = new List<ProductCategoryDto>()
                };
                // Every category built here is marked IsWelnoto = true. Its ids come from the
                // relation dictionary, or an empty list when the key is absent.
                dto.ProductCategories = level2.Where(r => r.CatalogId == entity.Id).Select(t =>
                {
                    var ok = relations.TryGetValue($"{entity.Id}::{t.Name}", out var ids);
                    return new ProductCategoryDto
                    {
                        Id = t.Id, Name = t.Name, ProductIds = ok ? ids : new List<long>(), IsWelnoto = true
                    };
                }).ToList();
                dto.ProductCategories.RemoveAll(t => t.ProductIds.Count == 0);
                // A classification is kept only if at least one category survived the removal
                // above.
                if (dto.ProductCategories.Count > 0)
                {
                    result.Add(dto);
                }
            }
            var condt = await GetNotWelnotoCatalogAsync(condition);
            if (condt != null)
            {
                var builder = new StringBuilder();
                // Product ids for the -1 group come from not-forbidden products with ExtProdLineId
                // -1. They are narrowed to the company's company_product rows when a company is
                // given and the caller is not a distributor. Categories here keep empty id lists
                // rather than being removed.
                builder.AppendLine(@"SELECT prd.Id,prd.ProdCategoryId FROM product AS prd WHERE prd.ExtProdLineId = -1 AND prd.IsForbidSale = 0");
                if (condition.CompanyId > 0 && !condition.IsDistributor)
                {
                    builder.AppendLine($"AND prd.Id IN(SELECT ProdId FROM company_product WHERE companyId = {condition.CompanyId})");
                }
                var products = await DbContext.QueryAsync<ProductEntity>(builder.ToString());
                foreach (var category in condt.ProductCategories)
                {
                    //根据分类Id绑定所有产品Id
                    category.ProductIds = products.Where(r => r.ProdCategoryId == category.Id).Select(t => t.Id).ToList();
                }
                result.Add(condt);
            }

            return result;

            // Local function that captures condition. It loads valid catalogue links of valid,
            // not-forbidden products, under the same company rule as above, and groups product ids
            // by "CatalogId::DetailName", the key used when building categories.
            async Task<Dictionary<string, List<long>>> QueryExtCatalogRelationAsync()
            {
                var relationBuilder = new StringBuilder();
                relationBuilder.AppendLine("SELECT pcs.CatalogId,pcs.DetailName,pcs.ProductId FROM product_catalog_statistics AS pcs");
                relationBuilder.AppendLine("INNER JOIN product AS prd ON pcs.ProductId = prd.Id");
                relationBuilder.AppendLine("WHERE prd.IsForbidSale = 0 AND pcs.IsValid = 1 AND prd.IsValid = 1");
                if (condition.CompanyId > 0 && !condition.IsDistributor)
                {
                    relationBuilder.AppendLine($"AND prd.Id IN(SELECT ProdId FROM company_product WHERE companyId = {condition.CompanyId})");
                }
                var statistics = await QueryAsync<ProductCatalogStatisticsEntity>(relationBuilder.ToString());
                return statistics.GroupBy(r => $"{r.CatalogId}::{r.DetailName}")
                    .ToDictionary(r => r.Key, r => r.Select(t => t.ProductId).ToList());
            }
        }

        /// <summary>
        /// Groups not-forbidden products by extended product line and category in SQL. The query
        /// can be limited to given ids, to products with IsWelnoto 0, to a company's valid products
        /// and to products in stock. The rows are regrouped per extended line into DTOs ordered by
        /// line code, with categories ordered by id. Only the group with ExtProdLineId -1 is
        /// returned, or null when there is none.
        /// </summary>
        private async Task<ProductExtLineRetDto> GetNotWelnotoCatalogAsync(ProductLineQueryCondition condition)
        {
            var product = "product";
            var companyProduct = "cproduct";
            var selectFields = new List<string>
            {
                product + ".ExtProdLineId as ExtProdLineId",
                product + ".ExtProdLineName as ExtProdLineName",
                product + ".ExtProdLineCode as ExtProdLineCode",
                product + ".ProdCategoryId as ProdCategoryId",
                product + ".ProdCategory as ProdCategory"
            };
            var groupByFields = new List<string>
            {
                "ExtProdLineId",
                "ExtProdLineName",
                "ExtProdLineCode",
                "ProdCategoryId",
                "ProdCategory"
            };

            var whereStockSql = GetExtraWhereSql(condition.FilterStock, product, condition.CompanyId, condition.WarehouseIds);
            StringBuilder primaryWhere = new StringBuilder(" where ");
            // Each condition is appended ending in "and ", and the fixed IsForbidSale test closes
            // the chain. For example, ProdIds [1, 2] with the limit flag gives " where product.Id
            // in (1,2) and product.IsWelnoto=0 and product.IsForbidSale=0 ". Ids are written in as
            // numbers, so this query takes no parameters.
            if (condition.ProdIds?.Count > 0)
            {
                primaryWhere.Append(product + ".Id in (" + string.Join(',', condition.ProdIds) + ") and ");
            }
            if (condition.IsLimitNotWelnoto)
            {
                primaryWhere.Append(product + ".IsWelnoto=0 and ");
            }
            primaryWhere.Append(product + ".IsForbidSale=0 ");
            // The company join comes before WHERE, and whereStockSql, which starts with AND,
            // follows the WHERE text.
            var queryStr = "select " + string.Join(",", selectFields) + ",Count(*) as Count from product as " + product +
                           (condition.CompanyId > 0 ?
                           $" join company_product as {companyProduct} on {product}.{"Id"} ={companyProduct}.{"ProdId"} and {companyProduct}.{"CompanyId"}={condition.CompanyId} and {companyProduct}.{"IsValid"}=1 "
                           : "")
                           + $" {primaryWhere} " +
                           $" {whereStockSql}" +
                           "  group by " + string.Join(",", groupByFields);
            var productExtProdLineList = await QueryAsync<ProductExtLine>(queryStr);
            // A null category id becomes 0 and, like any non-positive id, takes the fixed fallback
            // label. A positive id with a null name gets an empty string.
            var result = productExtProdLineList.GroupBy(p => new { p.ExtProdLineId, p.ExtProdLineCode, p.ExtProdLineName }).Select(g =>
                        new ProductExtLineRetDto
                        {
                            ExtProdLineId = g.Key.ExtProdLineId,
                            ExtProdLineCode = g.Key.ExtProdLineCode,
                            ExtProdLineName = g.Key.ExtProdLineName,
                            ProductCategories = g.GroupBy(r => new { r.ProdCategoryId, r.ProdCategory,r.Count }).Select(t => new ProductCategoryDto
                            {
                                Id = t.Key.ProdCategoryId ?? 0,
                                Name = t.Key.ProdCategoryId > 0 ? t.Key.ProdCategory ?? "" : "其它",
                            }).OrderBy(r => r.Id).ToList()
                        }).OrderBy(r => r.ExtProdLineCode).ToList();

            //将其他（扩展产品线等于0）的记录移到末尾
            var otherIndex = result.FindIndex(r => r.ExtProdLineId == 0);
            if (otherIndex != -1)
            {
                var other = result[otherIndex];
                result.RemoveAt(otherIndex);
                result.Add(other);
            }

            return result.FirstOrDefault(r => r.ExtProdLineId == -1);
        }

        /// <summary>
        /// Returns a clause that excludes products not offered in a channel. The result is empty
        /// when the business line or a positive channel type id is missing, when the channel row
        /// does not exist, or when no SapCode is excluded. Each code is quoted with its single
        /// quotes doubled, so O'K becomes 'O''K', and a null code becomes ''.
        /// </summary>
        private async Task<string> GetCustomizedChannelProductWhereSql(string prodName, BusinessLineEnum? businessLine, long? channelTypeId)
        {
            if (!businessLine.HasValue || !channelTypeId.HasValue || channelTypeId <= 0)
            {
                return string.Empty;
            }
            var channel = await DbContext.Table<CustomerChannelTypeEntity>().FirstOrDefaultAsync(t => t.Id == channelTypeId);
            if (channel == null)
            {
                return string.Empty;
            }
            var notAvailableProdSapCodes = await GetNotAvailableProductSapCodesAsync(businessLine.Value, channel.Code);
            return notAvailableProdSapCodes.Any()
                ? $" and {prodName}.SapCode not in ({string.Join(",", notAvailableProdSapCodes.Select(r => $"'{r?.Replace("'", "''")}'"))})"
                : string.Empty;
        }

        /// <summary>
        /// Returns " AND EXISTS (...)", which keeps rows of the prod alias that have positive
        /// UsableQty for the company in any of the warehouses. It returns an empty string when
        /// stock filtering is off or the company or warehouses are missing. Ids are inlined, e.g.
        /// company 8 and warehouses [1, 2] give "CompanyId=8 ... WarehouseId IN (1,2)", so no
        /// parameters are added. Because it starts with AND, it must follow a WHERE clause.
        /// </summary>
        private static string GetExtraWhereSql(bool filterStock, string prod, long? companyId, IReadOnlyCollection<long> warehouseIds)
        {
            if (!filterStock || companyId == null || companyId <= 0 || warehouseIds == null || warehouseIds.Count == 0)
            {
                return "";
            }
            var countOfUsableQtyGt0Builder = $"SELECT ProdId FROM ic_stock_bal WHERE CompanyId={companyId} AND ic_stock_bal.ProdId={prod}.Id " +
                          $"AND UsableQty >0 " +
                          $"AND WarehouseId IN ({string.Join(",", warehouseIds)})";
            return $" AND EXISTS ({countOfUsableQtyGt0Builder})";

        }

        /// <summary>
        /// Totals the matching stock balances over all rows the shared stock filter keeps.
        /// UsableQty divided by MinFactor gives quantity, and that times WgtFactor gives weight.
        /// Quantity is rounded to 4 places and weight to 6, with midpoints away from zero, so
        /// 2.00005 becomes 2.0001. If the query yields no row, null is returned.
        /// </summary>
        public async Task<ProductStockSummaryDto> SumProductStock(ProductStockQueryDto condition, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var selectFields = new List<string>
            {
                new StringBuilder("Sum")
                    .Append("(").Append("stock.UsableQty/product.MinFactor").Append(")")
                    .Append(" as ").Append(nameof(ProductStockSummaryDto.TotalQuantity))
                    .ToString(),
                new StringBuilder("Sum")
                    .Append("(").Append("stock.UsableQty/product.MinFactor*WgtFactor").Append(")")
                    .Append(" as ").Append(nameof(ProductStockSummaryDto.TotalWeight))
                    .ToString()
            };
            var productStockInfo = GetProductStock("product", "stock", condition);
            // Item1 starts with GetProductQuery's WHERE, so it is appended straight after the
            // join. Item2 carries the values for its placeholders in order.
            var sql = $"select {string.Join(",", selectFields)} from product as product join ic_stock_bal as stock on product.Id=stock.ProdId{productStockInfo.Item1}";
            cancellationToken.ThrowIfCancellationRequested();
            var summary = await QueryAsync<ProductStockSummaryDto>(sql, productStockInfo.Item2.ToArray());
            var result = summary.FirstOrDefault();
            if (result != null)
            {
                result.TotalWeight = decimal.Round(result.TotalWeight, 6, MidpointRounding.AwayFromZero);
                result.TotalQuantity = decimal.Round(result.TotalQuantity, 4, MidpointRounding.AwayFromZero);

            }
            cancellationToken.ThrowIfCancellationRequested();
            return result;
        }
        /// <summary>
        /// Builds the stock WHERE text by reusing GetProductQuery for line, category, brand and
        /// breed filters. ExtProdLineId is left null there, so categories match the product's own
        /// category. A search text then adds a substring test over six columns, warehouse ids add
        /// an in-list on the stock alias, and IsExist true keeps only positive usable quantity.
        /// Parameters are appended in the same order as their placeholders.
        /// </summary>
        private Tuple<string, List<object>> GetProductStock(string proName, string stockName, ProductStockQueryDto stockCondition)
        {
            var (whereClause, parameters) = GetProductQuery(new ProductQueryCondition
            {
                ProdLineIds = stockCondition.ProdLineIds,
                ProdCategoryIds = stockCondition.ProdCategoryIds,
                ProdBrandIds = stockCondition.ProdBrandIds,
                ProdBreedIds = stockCondition.ProdBreedIds,
                WarehouseIds = stockCondition.WareHouseIds
            }, proName);
            if (!string.IsNullOrWhiteSpace(stockCondition.CodeOrName))
            {
                var props = new[] { "Name", "SimpleName", "MinBarCode", "AuxBarCode", "Code", "SapCode" };
                //and (Name LIKE ? OR SimpleName LIKE ? OR MinBarCode LIKE ? OR AuxBarCode LIKE ? OR Code LIKE ? OR SapCode LIKE ?)
                whereClause.AppendLine($" and ({string.Join(" or ", props.Select(r => $"{r} like ? "))})");
                parameters.AddRange(props.Select(r => $"%{stockCondition.CodeOrName}%"));
            }
            if (stockCondition.WareHouseIds.Any())
            {
                whereClause.AppendLine($" and {stockName}.WarehouseId in ({string.Join(",", stockCondition.WareHouseIds.Select(r => "?"))}) ");
                parameters.AddRange(stockCondition.WareHouseIds.Select(t => (object)t).ToList());
            }
            if (stockCondition.IsExist.HasValue && stockCondition.IsExist.Value)
            {
                whereClause.AppendLine($" and {stockName}.UsableQty >0 ");
            }
            return new Tuple<string, List<object>>(whereClause.ToString(), parameters);
        }
        /// <summary>
        /// Lists one row per stock balance row of matching products, a page at a time; page is
        /// 1-based, so page 2 with size 10 gives OFFSET 10. Quantities are divided by MinFactor,
        /// and weights are that times WgtFactor. The statistics join supplies SedoCount, scoped to
        /// the company when CompanyId is positive. The list is ordered by SedoCount descending,
        /// then product id.
        /// </summary>
        public async Task<List<ProductStockResultDto>> SearchProductStockAsync(ProductStockQueryDto condition, WarehouseTypeEnum warehouseType, int page, int size = 10, CancellationToken cancellationToken = default)
        {
            const string proName = "product";
            const string stockName = "stock";
            const string prodStatistic = "prodStic";
            var whereInfo = GetProductStock(proName, stockName, condition);
            var selectFields = new List<string>
            {
                "1 as UnitType",
                stockName + ".Id as Id",
                proName + ".Id as ProdId",
                proName + ".Name as ProdName",
                 proName + ".SimpleName as SimpleName",
                proName + ".MinBarCode as MinBarCode",
                new StringBuilder($" case when {prodStatistic}.SedoCount is null then 0 else {prodStatistic}.SedoCount end as SedoCount").ToString(),
                new StringBuilder(stockName + ".UsableQty/" + proName + ".MinFactor as UsableTruchQty").ToString(),
                new StringBuilder(stockName + ".RealityQty/" + proName + ".MinFactor as RealityTruchQty").ToString(),
                new StringBuilder("("+stockName+".UsableQty/"+ proName +".MinFactor*WgtFactor)").Append(" as UsableQtyWgt").ToString(),
                new StringBuilder("("+stockName+".RealityQty/"+ proName +".MinFactor*WgtFactor)").Append(" as RealityTruchWgt").ToString()
            };
            var orderBy = "order by SedoCount desc," + proName + ".Id asc";
            var sql = $"select {string.Join(",", selectFields)}" +
                      $" from product as {proName} join ic_stock_bal as {stockName} on {proName}.Id={stockName}.ProdId" +
                      $" left join prod_statistic as {prodStatistic} on {proName}.Id = {prodStatistic}.ProdId and {prodStatistic}.IsValid=1 " +
                      $"{(condition.CompanyId > 0 ? $"and {prodStatistic}.{nameof(ProdStatisticEntity.CompanyId)}={condition.CompanyId} " : "")}" +
                      $"{whereInfo.Item1}" +
                      $" {orderBy}" +
                      $" LIMIT {size} OFFSET {(page - 1) * size}";
            cancellationToken.ThrowIfCancellationRequested();
            var result = await QueryAsync<ProductStockResultDto>(sql, whereInfo.Item2.ToArray());
            // Rounds each row as SumProductStock does: quantities to 4 places, weights to 6,
            // midpoints away from zero.
            foreach (var item in result)
            {
                item.UsableTruchQty = decimal.Round(item.UsableTruchQty, 4, MidpointRounding.AwayFromZero);
                item.RealityTruchQty = decimal.Round(item.RealityTruchQty, 4, MidpointRounding.AwayFromZero);
                item.UsableQtyWgt = decimal.Round(item.UsableQtyWgt, 6, MidpointRounding.AwayFromZero);
                item.RealityTruchWgt = decimal.Round(item.RealityTruchWgt, 6, MidpointRounding.AwayFromZero);
            }

            cancellationToken.ThrowIfCancellationRequested();

            return result;
        }
        /// <summary>
        /// Groups not-forbidden products by brand with the summed SedoCount of their statistics
        /// rows. The query can be limited to given product lines and is ordered most-sold first,
        /// then by brand id. A null brand id becomes 0 and an empty brand name takes the fixed
        /// fallback label. A null brand name is not replaced, because the comparison with '' is
        /// then not true.
        /// </summary>
        public async Task<List<ProductBrandRetDto>> QueryBrandDtosAsync(long[] productLineId, CancellationToken cancellationToken = default)
        {
            var proName = "prod";
            var prodStatistic = "prodStic";
            var selectFields = new List<string>
            {
                ($"case when {nameof(ProductEntity.ProdBrandId)} IS NULL THEN 0 ELSE {nameof(ProductEntity.ProdBrandId)} END as {nameof(ProductEntity.ProdBrandId)}"),
                $"case when {nameof(ProductEntity.ProdBrand)} = '' THEN '其它' ELSE {nameof(ProductEntity.ProdBrand)} END as ProdBrandName",
                $"Sum(case when {prodStatistic}.SedoCount is null then 0 else {prodStatistic}.SedoCount end) as SedoCount"
            };
            var query = new StringBuilder($"select {string.Join(",", selectFields)} from product as {proName}" +
                                          $" left join prod_statistic as {prodStatistic} on {proName}.Id = {prodStatistic}.ProdId and {prodStatistic}.IsValid=1");
            var parameters = new List<object>();
            query.Append($" where {nameof(ProductEntity.IsForbidSale)}=? ");
            parameters.Add(0);
            if (productLineId != null && productLineId.Any())
            {
                query.Append($" and {nameof(ProductEntity.ProdLineId)} in ({string.Join(",", productLineId.Select(r => "?"))})");
                parameters.AddRange(productLineId.Select(r => (object)r));
            }
            // group by is appended before the order by text, and the product line filter before
            // both, matching SQL clause order. Placeholders appear only in the WHERE, so the
            // parameters are IsForbidSale first, then the line ids.
            var orderBy = $" order by SedoCount desc, {nameof(ProductEntity.ProdBrandId)} asc";
            query.Append($" group by {nameof(ProductEntity.ProdBrandId)},ProdBrandName {orderBy}");
            cancellationToken.ThrowIfCancellationRequested();
            var result = await QueryAsync<ProductBrandRetDto>(query.ToString(), parameters.ToArray());
            return result;
        }

        /// <summary>
        /// Lists product lines with their categories. SQL groups not-forbidden products by line and
        /// category with a row count and summed SedoCount, optionally limited to a company's valid
        /// products and to products in stock. The rows are then grouped per line in memory, and a
        /// line's SedoCount is the sum of its categories, e.g. 5 and 3 give 8. Non-positive line or
        /// category ids take the fixed fallback label, and both levels are sorted by SedoCount
        /// descending, then id.
        /// </summary>
        public async Task<List<ProductLineDto>> GetProductLinesCategoryAsync(ProductLineQueryCondition condition)
        {
            var product = "product";
            var companyProduct = "cproduct";
            var prodStatistic = "prodStic";
            var selectFields = new List<string>
            {
               product + ".ProdLineId as ProdLineId",
               product + ".ProdLine as ProdLineName",
               product + ".ProdCategoryId as ProdCategoryId",
               product + ".ProdCategory as ProdCategory",
               "Count(*) as Count",
               $"Sum(case when {prodStatistic}.SedoCount is null then 0 else {prodStatistic}.SedoCount end) as SedoCount"
            };
            var groupByFields = new List<string>
            {
                "ProdLineId",
                "ProdLineName",
                "ProdCategoryId",
                "ProdCategory"
            };
            var orderBy = " order by SedoCount desc,ProdLineId asc";
            var whereStockSql = GetExtraWhereSql(condition.FilterStock, product, condition.CompanyId, condition.WarehouseIds);
            var queryStr = "select " + string.Join(",", selectFields) + " from product as " + product +
                           (condition.CompanyId > 0 ?
                           $" join company_product as {companyProduct} on {product}.{nameof(ProductEntity.Id)} ={companyProduct}.{nameof(ProdStatisticEntity.ProdId)} and {companyProduct}.{nameof(ProdStatisticEntity.CompanyId)}={condition.CompanyId} and {companyProduct}.{nameof(ProdStatisticEntity.IsValid)}=1 "
                           : "") +
                           $" left join prod_statistic as {prodStatistic} on {product}.{nameof(ProductEntity.Id)} = {prodStatistic}.ProdId and {prodStatistic}.{nameof(ProdStatisticEntity.IsValid)}=1 {(condition.CompanyId > 0 ? $"and {prodStatistic}.{nameof(ProdStatisticEntity.CompanyId)}={condition.CompanyId} " : "")}" +
                           $" where {product}.IsForbidSale=0  " +
                           $"{whereStockSql}" +
                           $" group by " + string.Join(",", groupByFields) + " " + orderBy;
            var productProdLineList = await QueryAsync<ProductLine>(queryStr);
            var result = productProdLineList.GroupBy(p => new { p.ProdLineId, p.ProdLineName }).Select(g =>
                           new ProductLineDto
                           {
                               ProdLineId = g.Key.ProdLineId,
                               ProdLineName = g.Key.ProdLineId > 0 ? g.Key.ProdLineName : "其它",
                               SedoCount = g.Sum(r => r.SedoCount),
                               ProductCategories = g.GroupBy(r => new { r.ProdCategoryId, r.ProdCategory, r.Count, r.SedoCount }).Select(t => new ProductCategoryDto
                               {
                                   Id = t.Key.ProdCategoryId ?? 0,
                                   Name = t.Key.ProdCategoryId > 0 ? t.Key.ProdCategory ?? "" : "其它",
                                   Count = t.Key.Count,
                                   SedoCount = t.Key.SedoCount
                               }).OrderByDescending(r => r.SedoCount).ThenBy(r => r.Id).ToList()
                           }).OrderByDescending(r => r.SedoCount).ThenBy(r => r.ProdLineId).ToList();
            return result;
        }
        /// <summary>
        /// Finds SapCodes of products that must not be offered for a business line and channel. The
        /// SQL returns products outside the available set. A product is available when it has no
        /// valid channel row, any row with IsCustomizedChannelType 0, or a customized row that
        /// matches the given line and channel or one of the two fixed line patterns in the query.
        /// For CP, further products are added by the rule below, and duplicates are removed.
        /// </summary>
        private async Task<List<string>> GetNotAvailableProductSapCodesAsync(BusinessLineEnum businessLine, string channelTypeCode)
        {
            // For FreshMilk the given channel is ignored, and a fixed channel code is used
            // instead.
            if (businessLine == BusinessLineEnum.FreshMilk)
            {
                channelTypeCode = "30456";
            }
            // The enum's description text is used as the BussLineCode compared in the query.
            var bussLineCode = businessLine.GetDescription();
            var entitySql = @"select * from product where Id NOT IN 
(select distinct prodAll.Id 
    from (select * from product) prodAll 
    left join mdg_prod_bussline_channeltype prodchanneltype on prodAll.SapCode=prodchanneltype.ProdSapCode and prodchanneltype.IsValid=1
    where 
        (((prodchanneltype.BussLineCode = ? and prodchanneltype.ChannelTypeCode=?)  
           or  
         (prodchanneltype.BussLineCode = 'BL001' and prodchanneltype.ChannelTypeCode not in ('17679','17678','17681','17680','237159')) 
           or 
         (prodchanneltype.BussLineCode = 'BL002' and prodchanneltype.ChannelTypeCode <> '30456'))
         and prodchanneltype.IsCustomizedChannelType=1) 
     or prodchanneltype.IsCustomizedChannelType=0
     or prodchanneltype.Id is null
    )";
            // The two parameters bind in order to the BussLineCode and ChannelTypeCode
            // placeholders of the first OR branch.
            var productIds = await QueryAsync<ProductEntity>(entitySql, bussLineCode, channelTypeCode);
            var sapCodes = productIds.Select(t => t.SapCode).ToList();
            if (businessLine == BusinessLineEnum.CP)
            {
                var entities = await QueryAsync<ProductBusslineChannelTypeEntity>("SELECT * FROM mdg_prod_bussline_channeltype WHERE IsValid = 1 AND IsCustomizedChannelType = 1");
                var productChannelTypes = entities.GroupBy(entity => entity.ProdSapCode).Select(g => new ProductCustomizedChannelType
                {
                    ProdSapCode = g.Key,
                    BL001 = g.Where(t => t.BussLineCode == "BL001").Select(t => t.ChannelTypeCode).ToList(),
                    BL002 = g.Where(t => t.BussLineCode == "BL002").Select(t => t.ChannelTypeCode).ToList(),
                    All = g.Select(t => t.ChannelTypeCode).ToList()
                });
                // A product is excluded when its BL002 codes contain the same fixed code FreshMilk
                // uses and either it has no BL001 code or none of its BL001 codes is among
                // CustomizedChannelsOfCp's values.
                var exclude = productChannelTypes.Where(t => t.BL002.Contains("30456") && (t.BL001.Count == 0 || t.BL001.All(r => !CustomizedChannelsOfCp.Values.Contains(r))));
                sapCodes.AddRange(exclude.Select(t => t.ProdSapCode));
            }
            var notAvailableSapCodes = sapCodes.Distinct().ToList();
            return notAvailableSapCodes;
        }
    }

}
