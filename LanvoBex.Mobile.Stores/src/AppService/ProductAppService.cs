/*
 * Serves the mobile store's product screens by turning product, warehouse, price, favorite, order
 * and stock data into DTOs. The constructor builds its domain services over one DbContextBase,
 * except the use-frequency service, which comes from StoreRoom.Default. Many methods only forward
 * to one of those services or map entities onto DTOs. The main logic is in GetProductPriceAsync:
 * inside one transaction it finds each product's candidate units, walks the price-set tiers in a
 * fixed order so that the first tier to price a product and unit keeps that price, fills or
 * derives prices for units left unpriced, and appends the customer's latest history price per
 * unit. ProductEntity2ProductDto is the shared product mapping used by the product list methods.
 */
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Inventory;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Stores.Common;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class ProductAppService
    {
        /// <summary>
        /// The constructor creates each of these services over the same _dbContext, except
        /// _productCustomerUseFrequencyService.
        /// </summary>
        private readonly ProductService _productService;
        private readonly UserProductFavoriteService _userProductFavoriteService;
        private readonly SedoOrderService _sedoOrderService;
        private readonly SedoOrderDetailService _sedoDetlService;
        private readonly WarehouseService _warehouseService;
        private readonly LovValueService _lovValueService;
        private readonly ICStockBalService _icStockBalService;
        /// <summary>
        /// Resolved from StoreRoom.Default instead of being built over the context passed to the
        /// constructor.
        /// </summary>
        private readonly ProductCustomerUseFrequencyService _productCustomerUseFrequencyService;
        /// <summary>
        /// Kept so that GetProductPriceAsync can run its raw SQL on the connection handed to it by
        /// RunInTransactionAsync.
        /// </summary>
        private readonly DbContextBase _dbContext;
        /// <summary>
        /// Creates every service eagerly, so an instance is ready for any call once it is
        /// constructed.
        /// </summary>
        public ProductAppService(DbContextBase dbContext)
        {
            _dbContext = dbContext;
            _productService = new ProductService(dbContext);
            _productCustomerUseFrequencyService = StoreRoom.Default.GetService<ProductCustomerUseFrequencyService>();
            _userProductFavoriteService = new UserProductFavoriteService(dbContext);
            _sedoOrderService= new SedoOrderService(dbContext); 
            _sedoDetlService = new SedoOrderDetailService(dbContext);
            _warehouseService = new WarehouseService(dbContext);
            _lovValueService= new LovValueService(dbContext);
            _icStockBalService = new ICStockBalService(dbContext);
        }

        /// <summary>
        /// Copies the product fields onto a ProductDto and turns null brand and category ids into
        /// 0. When includeUnits is true it builds Units in base, aux, small order; otherwise Units
        /// is an empty list, never null.
        /// </summary>
        private static ProductDto ProductEntity2ProductDto(ProductEntity e, bool includeUnits = false)
        {
            var units = new List<ProductUnitItemDto>();

            if (includeUnits)
            {
                // The base unit always has factor 1 and is left out when BaseUnitId is 0 or below.
                if (e.BaseUnitId > 0)
                {
                    units.Add(new ProductUnitItemDto
                    {
                        UnitType = UnitTypeEnum.Base,
                        ProdId = e.Id,
                        UnitFactor = 1,
                        UnitId = e.BaseUnitId,
                        UnitName = e.BaseUnit,                       
                    });
                }

                // The aux unit is listed only when its factor differs from 1 and from the
                // small-unit factor, so it never repeats the base or small conversion. Example:
                // AuxFactor 1, or AuxFactor 12 with MinFactor 12, gives no aux entry, while
                // AuxFactor 6 with MinFactor 12 lists it.
                if (e.AuxUnitId > 0 && e.AuxFactor != 1 && e.AuxFactor != e.MinFactor)
                {
                    units.Add(new ProductUnitItemDto
                    {
                        UnitType = UnitTypeEnum.Aux,
                        ProdId = e.Id,
                        UnitFactor = e.AuxFactor,
                        UnitId = e.AuxUnitId,
                        UnitName = e.AuxUnitName,
                    });
                }

                // The small unit keeps its own MinFactor and is listed whenever MinUnitId is
                // positive, even if that factor equals 1.
                if (e.MinUnitId > 0)
                {
                    units.Add(new ProductUnitItemDto
                    {
                        UnitType = UnitTypeEnum.SmallUnit,
                        ProdId = e.Id,
                        UnitFactor = e.MinFactor,
                        UnitId = e.MinUnitId,
                        UnitName = e.MinUnitName,
                    });
                }
            }

            return new ProductDto
            {
                AuxBarCode = e.AuxBarCode,
                BarCode = e.BarCode,
                BaseSpec = e.BaseSpec,
                BaseVolume = e.BaseVolume,
                BusinessLine = e.BusinessLine,
                Code = e.Code,
                Id = e.Id,
                Name = e.Name,
                SimpleName = e.SimpleName,
                SapCode = e.SapCode,
                MinBarCode = e.MinBarCode,
                IsFavorite = e.IsFavorite,
                ExtProdLineId = e.ExtProdLineId,
                BaseUnit = e.BaseUnit,
                AuxFactor = e.AuxFactor,
                AuxUnitName = e.AuxUnitName,
                IsWelnoto = e.IsWelnoto,
                MinFactor = e.MinFactor,
                MinUnitName = e.MinUnitName,
                MinUnitId = e.MinUnitId,
                BaseUnitId = e.BaseUnitId,
                AuxUnitId = e.AuxUnitId,
                PhotoPathUrl = e.PhotoPathUrl,
                ProdBrandId = e.ProdBrandId ?? 0,
                ProdCategoryId = e.ProdCategoryId ?? 0,
                IsWeight = e.IsWeight,
                BaseUsableQty = e.BaseUsableQty,             
                WgtFactor = e.WgtFactor,
                WgtUnitName = e.WgtUnitName,
                IsMall = e.IsMall,
                Units = units,
            };
        }

        /// <summary>
        /// Returns the valid warehouses that match the condition, ordered by Code. The page size is
        /// int.MaxValue, so every match comes back in one page. When onlyVanSale is null, no filter
        /// on warehouse type is applied.
        /// </summary>
        public async Task<List<WareHouseDto>> GetWarehousesAsync(long? distributorId, bool? onlyVanSale)
        {
            var condition = new WareHouseQueryCondition { DistributorId = distributorId, isVanSale = onlyVanSale };
            var queries = _warehouseService.GetQuery(condition);
            var set = await _warehouseService.GetEntitySetAsync(q =>
            {
                // Applies the predicates the warehouse service builds from the condition first,
                // then adds the type and validity filters.
                foreach (var item in queries) q = q.Where(item);

                if (onlyVanSale!= null)
                {
                    var typeCode = WarehouseTypeEnum.VanSaleWarehouse.GetStringValue();
                    // The two calls carry opposite flags: true selects rows whose TypeCode equals
                    // the van-sale code, and false selects rows whose TypeCode differs from it.
                    q = q.WhereIf(onlyVanSale.Value, r=>r.TypeCode == typeCode);
                    q = q.WhereIf(!onlyVanSale.Value, r=>r.TypeCode != typeCode);
                }
                return q.Where(o => o.IsValid).OrderBy(r=>r.Code);
            }, new PageQuery { PageIndex = 1, PageSize = int.MaxValue });
            // A null set from the service becomes an empty list, so the caller always gets a list.
            var list = set?.Entities ?? new List<WarehouseEntity>();
            return list.Select(entity => new WareHouseDto
            {
                Id = entity.Id,
                Address = entity.Address,
                Area = entity.Area,
                Code = entity.Code,
                CompanyId = entity.CompanyId,
                Contact = entity.Contact,
                CreateTime = entity.CreateTime,
                DistributorContractId = entity.DistributorContractId,
                DistributorId = entity.DistributorId,
                DistributorName = entity.DistributorName,
                IsValid = entity.IsValid,
                ModifyTime = entity.ModifyTime,
                Name = entity.Name,
                Phone = entity.Phone,
                Remark = entity.Remark,
                TypeCode = entity.TypeCode,
                TypeName = entity.TypeName,
            }).ToList() ?? new List<WareHouseDto>();
        }

        /// <summary>
        /// Returns null when no warehouse has this id. Otherwise it uses the same field mapping as
        /// GetWarehousesAsync but does not check IsValid, so an invalid warehouse is still
        /// returned.
        /// </summary>
        public async Task<WareHouseDto> GetWarehouseAsync(long id)
        { 
            var entity = await _warehouseService.GetEntityAsync(id);
            if (entity == null) return null;
            return new WareHouseDto
            {
                 Id = entity.Id,
                 Address = entity.Address,
                 Area = entity.Area,
                 Code = entity.Code,
                 CompanyId = entity.CompanyId,
                 Contact = entity.Contact,
                 CreateTime = entity.CreateTime,
                 DistributorContractId = entity.DistributorContractId,
                 DistributorId = entity.DistributorId,
                 DistributorName = entity.DistributorName,
                 IsValid = entity.IsValid,
                 ModifyTime = entity.ModifyTime,
                 Name = entity.Name,
                 Phone = entity.Phone,
                 Remark = entity.Remark,
                 TypeCode = entity.TypeCode,
                 TypeName = entity.TypeName,
            };
        }
        /// <summary>
        /// Builds one ProductPriceApplyItem for every id in productIds, in request order, holding
        /// national-sale prices per unit followed by history prices. All reads run in one
        /// RunInTransactionAsync callback on a single connection. Price rows are gathered tier by
        /// tier: customer, then customer type, then attribute codes, then group. Each tier asks
        /// only for products still listed in allProductIds, and a product and unit pair keeps the
        /// row from the first tier that returns it.
        /// </summary>
        public async Task<List<ProductPriceApplyItem>> GetProductPriceAsync(long customerId, List<long> productIds, string defineCode1 = null, string defineCode2 = null, CancellationToken cancellationToken = default)
        {
            // Filled inside the transaction callback and returned once that callback has
            // completed.
            var resultList = new List<ProductPriceApplyItem>();
            await _dbContext.RunInTransactionAsync(conn =>
            {
                // The customer type comes from the customer row, or from the extension row when no
                // customer row exists. It stays 0 when neither is found, and 0 skips the
                // customer-type tier below.
                long custTypeId = 0;
                var customer = conn.GetEntity<CustomerEntity>(customerId);
                if (customer != null)
                {
                    custTypeId = customer.CustTypeId;
                }
                else
                {
                    var customerExt = conn.GetEntity<CustomerStdExtEntity>(r=>r.CustomerId == customerId);
                    if (customerExt!=null)
                    {
                        custTypeId = customerExt.CustTypeId;
                    }
                }

                // Takes this path only when the caller passed neither code and a customer row
                // exists with the Cp business line; a null customer never matches. If no
                // customer_cp_detail row is found, both codes become null and the attribute tier
                // is skipped.
                if (string.IsNullOrEmpty(defineCode1) && string.IsNullOrEmpty(defineCode2) && customer?.BussLineId == (long)BusinessLineEnum.Cp)
                {
                    //特殊处理该业务线, wms不好改, 从数据库里捞一下厂牌
                    var cps = conn.Query<CustomerCpDetailEntity>("select Attribute1Code, Attribute2Code from customer_cp_detail as cp  where cp.Id = ?", customerId);
                    var cp = cps?.FirstOrDefault();
                    defineCode1 = cp?.Attribute1Code;
                    defineCode2 = cp?.Attribute2Code;
                }

                // Ids with no product row get no unit list, and they end up with an empty Items
                // list in the result.
                var products = conn.GetEntitiesByIds<ProductEntity>(productIds);
                cancellationToken.ThrowIfCancellationRequested();
                //直接取出所有的价格单位
                var allProductUnitList = products.SelectMany(p =>
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    // Each product offers up to three candidate units, in aux, base, small order.
                    // Unlike ProductEntity2ProductDto, an aux unit whose factor is 1 or equals the
                    // small factor is kept here.
                    var aux = new ProductUnitItemDto
                    {
                        ProdId = p.Id,
                        UnitId = p.AuxUnitId,
                        UnitName = p.AuxUnitName,
                        UnitType = UnitTypeEnum.Aux,
                        UnitFactor = p.AuxFactor,
                        UnitTypeName = UnitTypeEnum.Aux.GetDescription()
                    };

                    var @base = new ProductUnitItemDto
                    {
                        ProdId = p.Id,
                        UnitId = p.BaseUnitId,
                        UnitName = p.BaseUnit,
                        UnitType = UnitTypeEnum.Base,
                        UnitFactor = 1,
                        UnitTypeName = UnitTypeEnum.Base.GetDescription()
                    };

                    var minOrSmallUnit = new ProductUnitItemDto
                    {
                        ProdId = p.Id,
                        UnitId = p.MinUnitId,
                        UnitName = p.MinUnitName,
                        UnitType = UnitTypeEnum.SmallUnit,
                        UnitFactor = p.MinFactor,
                        UnitTypeName = UnitTypeEnum.SmallUnit.GetDescription()
                    };

                    // Only units with a positive id are kept. The resulting count is how many rows
                    // a product needs before a tier loop treats it as fully priced, and a product
                    // with no such unit has no entry in the map.
                    return new[] { aux, @base, minOrSmallUnit }.Where(r => r.UnitId > 0);

                }).GroupBy(t => t.ProdId).ToDictionary(t => t.Key, t => t.ToList());

                // Holds at most one row per product and unit pair, because every tier loop skips
                // pairs that are already present.
                var priceSetProducts = new List<ProductUnitPriceItem>();


                // Working copy of the ids still needing prices. A product is removed once each of
                // its candidate units has a row, so later tiers stop querying it. The original
                // productIds stays unchanged for the final loop.
                var allProductIds = productIds.ToList();

                // Shared column list, so every tier maps onto ProductUnitPriceItem the same way.
                // The customer, customer-type and group tiers add a constant Type of 1, 2 or 3,
                // which later orders each product's items; the attribute-tier query does not
                // select Type.
                var psSql = new List<string>
                {
                    "psd.ProdId as ProdId",
                    "psd.Price as Price",
                    "psd.ProdUnitId as ProdUnitId",
                    "ps.CreateTime as CreateTime",
                    "ps.ModifyTime as ModifyTime"
                };

                // Appended to the end of the tier queries; as a single space it adds no condition.
                var sqlWhere = " ";
                #region 客户级价格
                // Customer tier: price sets linked to this customer through
                // price_set_customer_rel, limited to the requested products. When the customer's
                // DistributorId is positive, only sets with DistributorId 0 or that distributor
                // are used; otherwise no distributor filter is applied.
                if (allProductIds.Count > 0)
                {
                    var sql = "SELECT " + string.Join(",", psSql) + ",1 as Type " +
                            "FROM price_set_customer_rel AS pscr " +
                            "INNER JOIN price_set AS ps ON pscr.PriceSetId = ps.Id AND pscr.IsValid AND ps.IsValid AND ps.RelationType=1 AND ps.PropertyType=2 AND pscr.CustomerId = ? " +
                            "INNER JOIN price_set_detail AS psd ON psd.PriceSetId = ps.Id AND psd.IsValid = 1 AND psd.ProdId IN(" + string.Join(',', allProductIds.Select(o => '?')) + ")" + (customer?.DistributorId > 0 ? $" WHERE ps.DistributorId IN(0, {customer.DistributorId})" : "") + " " + sqlWhere;

                    // The parameter order must match the placeholders: the customer id first, then
                    // one value per product id in the IN list.
                    var paras = new List<object>();
                    paras.Add(customerId);
                    paras.AddRange(allProductIds.Select(o => (object)o));
                    var datas = conn.Query<ProductUnitPriceItem>(sql, paras.ToArray());
                    cancellationToken.ThrowIfCancellationRequested();

                    foreach (var item in datas)
                    {
                        // Skips a pair that is already taken. If the product now has as many rows
                        // as candidate units, it is removed from allProductIds. Example: with
                        // units aux, base and small, rows for base and small keep the product in
                        // the list, and a third row for aux removes it.
                        if (priceSetProducts.Any(t => t.ProdId == item.ProdId && t.ProdUnitId == item.ProdUnitId)) continue;
                        priceSetProducts.Add(item);
                        if (allProductUnitList.TryGetValue(item.ProdId, out var prodUnits) && prodUnits.Count == priceSetProducts.Count(priceItem => priceItem.ProdId == item.ProdId))
                        {
                            allProductIds.Remove(item.ProdId);
                        }
                    }
                }
                #endregion
                #region 客户类型级
                // Customer-type tier, for products not yet fully priced, and only when a customer
                // type was found. Its parameters are the type id followed by the remaining product
                // ids.
                if (allProductIds.Count > 0 && custTypeId > 0)
                {
                    var sql = "SELECT " + string.Join(",", psSql) + ",2 as Type " +
                      "FROM price_set_cust_type_rel AS psctr " +
                      "INNER JOIN price_set AS ps ON psctr.PriceSetId = ps.Id AND psctr.IsValid AND ps.IsValid AND ps.RelationType=2 AND ps.PropertyType=2 AND psctr.CustomerTypeId = ? " +
                      "INNER JOIN price_set_detail AS psd ON psd.PriceSetId = ps.Id AND psd.IsValid = 1 AND psd.ProdId IN(" + string.Join(',', allProductIds.Select(o => '?')) + ")" + (customer?.DistributorId > 0 ? $" WHERE ps.DistributorId IN(0, {customer.DistributorId})" : "") + " " + sqlWhere;

                    var paras = new List<object>();
                    paras.Add(custTypeId);
                    paras.AddRange(allProductIds.Select(o => (object)o));
                    var datas = conn.Query<ProductUnitPriceItem>(sql, paras.ToArray());
                    cancellationToken.ThrowIfCancellationRequested();

                    foreach (var item in datas)
                    {
                        if (priceSetProducts.Any(t => t.ProdId == item.ProdId && t.ProdUnitId == item.ProdUnitId)) continue;
                        priceSetProducts.Add(item);
                        if (allProductUnitList.TryGetValue(item.ProdId, out var prodUnits) && prodUnits.Count == priceSetProducts.Count(priceItem => priceItem.ProdId == item.ProdId))
                        {
                            allProductIds.Remove(item.ProdId);
                        }
                    }
                }
                #endregion

                #region 厂牌
                // Attribute tier, entered when at least one code is set. A first query finds valid
                // price sets flagged for Attribute1 or Attribute2 that contain a remaining
                // product. A second query keeps only those sets whose defined attributes match the
                // given codes.
                if (!string.IsNullOrEmpty(defineCode1) || !string.IsNullOrEmpty(defineCode2))
                {
                    // Keys looked up in price_set_defined_attribute, paired with defineCode1 and
                    // defineCode2 in that order.
                    var key1 = "Attribute1";
                    var key2 = "Attribute2";
                    var psParams = new List<object>();
                    var sqlPs = "SELECT ps.* " +
                                 "FROM price_set as ps " +
                                 "INNER JOIN price_set_detail AS psd ON psd.PriceSetId = ps.Id AND psd.IsValid = 1 AND psd.ProdId IN(" +
                                 string.Join(',', allProductIds.Select(o => '?')) +
                                 ") " +
                                 $"WHERE ps.IsValid = 1 " +
                                 $"  AND ps.PropertyType = 2 " +
                                 $"  AND (ps.IsAttribute1 = 1 " +
                                 $"  OR ps.IsAttribute2 = 1) ";

                    // The product ids go in before the optional distributor id because their
                    // placeholders come first in the SQL.
                    psParams.AddRange(allProductIds.Select(o => (object)o));
                    if (customer?.DistributorId > 0)
                    {
                        // Unlike the other tiers, the distributor must match exactly here, with no
                        // fallback to sets whose DistributorId is 0.
                        sqlPs += " AND DistributorId = ? ";
                        psParams.Add(customer.DistributorId);
                    }

                    sqlPs += ";";

                    var priceSets = conn.Query<PriceSetEntity>(sqlPs, psParams.ToArray());

                    if (priceSets.Count > 0)
                    {
                        // The parameter list is reused for the detail query, so it is cleared
                        // before being refilled in the new placeholder order.
                        psParams.Clear();
                        var sqlPsIdList = new List<long>();
                        var sqlPsIds = "";
                        var sqlPsDetl = "";
                        // With both codes set, any flagged set qualifies, and a row matches when
                        // either key and value pair matches.
                        if (!string.IsNullOrEmpty(defineCode1) && !string.IsNullOrEmpty(defineCode2))
                        {
                            sqlPsIdList.AddRange(priceSets.Where(p => p.IsAttribute1 == true || p.IsAttribute2 == true).Select(p => p.Id));
                            sqlPsIds = string.Join(",", sqlPsIdList.Select(id => "?"));
                            sqlPsDetl = "SELECT " + string.Join(",", psSql) + " " +
                                        "from price_set_defined_attribute as attr " +
                                        "INNER JOIN price_set as ps ON ps.Id in (" + sqlPsIds + ") " +
                                        "INNER JOIN price_set_detail as psd ON psd.PriceSetId = ps.Id AND psd.ProdId IN(" +
                                        string.Join(',', allProductIds.Select(o => '?')) + ") " +
                                        $"WHERE (attr.Key = ? AND attr.Value = ? OR attr.Key = ? AND attr.Value = ?) " +
                                        $" AND attr.PriceSetId = ps.Id;";

                            // The parameters follow the placeholder order: price set ids, then
                            // product ids, then the key and value pairs.
                            var tempNeedParmas = sqlPsIdList.Select(id => (object)id).ToArray();
                            psParams.AddRange((System.Collections.Generic.IEnumerable<object>)tempNeedParmas);
                            psParams.AddRange(allProductIds.Select(id => (object)id));
                            psParams.AddRange(new[] { key1, defineCode1, key2, defineCode2 });
                        }
                        else if (!string.IsNullOrEmpty(defineCode1))
                        {
                            // With only the first code set, sets also flagged for Attribute2 are
                            // excluded, so a set that needs both attributes does not apply.
                            sqlPsIdList.AddRange(priceSets.Where(p => p.IsAttribute1 == true && p.IsAttribute2 != true).Select(p => p.Id));
                            sqlPsIds = string.Join(",", sqlPsIdList.Select(id => "?"));
                            sqlPsDetl = "SELECT " + string.Join(",", psSql) + " " +
                                        "from price_set_defined_attribute as attr " +
                                        "INNER JOIN price_set as ps ON ps.Id in (" + sqlPsIds + ") " +
                                        "INNER JOIN price_set_detail as psd ON psd.PriceSetId = ps.Id AND psd.ProdId IN(" +
                                        string.Join(',', allProductIds.Select(o => '?')) + ") " +
                                        $"WHERE attr.Key = ? AND attr.Value = ? AND attr.PriceSetId = ps.Id;";

                            var tempNeedParmas = sqlPsIdList.Select(id => (object)id).ToArray();
                            psParams.AddRange((System.Collections.Generic.IEnumerable<object>)tempNeedParmas);
                            psParams.AddRange(allProductIds.Select(id => (object)id));
                            psParams.AddRange(new[] { key1, defineCode1 });
                        }
                        else
                        {
                            // The mirror case for when only the second code is set: sets flagged
                            // for Attribute1 are excluded.
                            sqlPsIdList.AddRange(priceSets.Where(p => p.IsAttribute2 == true && p.IsAttribute1 != true).Select(p => p.Id));
                            sqlPsIds = string.Join(",", sqlPsIdList.Select(id => "?"));
                            sqlPsDetl = "SELECT " + string.Join(",", psSql) + " " +
                                        "from price_set_defined_attribute as attr " +
                                        "INNER JOIN price_set as ps ON ps.Id in (" + sqlPsIds + ") " +
                                        "INNER JOIN price_set_detail as psd ON psd.PriceSetId = ps.Id AND psd.ProdId IN(" +
                                        string.Join(',', allProductIds.Select(o => '?')) + ") " +
                                        $"WHERE attr.Key = ? AND attr.Value = ? AND attr.PriceSetId = ps.Id;";

                            var tempNeedParmas = sqlPsIdList.Select(id => (object)id).ToArray();
                            psParams.AddRange((System.Collections.Generic.IEnumerable<object>)tempNeedParmas);
                            psParams.AddRange(allProductIds.Select(id => (object)id));
                            psParams.AddRange(new[] { key2, defineCode2 });
                        }
                        // Rows from this tier go through the same skip-and-complete rule as the
                        // other tiers.
                        var datas = conn.Query<ProductUnitPriceItem>(sqlPsDetl, psParams.ToArray());
                        cancellationToken.ThrowIfCancellationRequested();
                        foreach (var item in datas)
                        {
                            if (priceSetProducts.Any(t => t.ProdId == item.ProdId && t.ProdUnitId == item.ProdUnitId)) continue;
                            priceSetProducts.Add(item);
                            if (allProductUnitList.TryGetValue(item.ProdId, out var prodUnits) && prodUnits.Count == priceSetProducts.Count(priceItem => priceItem.ProdId == item.ProdId))
                            {
                                allProductIds.Remove(item.ProdId);
                            }
                        }
                    }
                }
                #endregion
                #region 集团级
                // Group tier, the last source for products still unpriced: any valid set with
                // PropertyType 1 that lists the product, with no customer or type relation
                // required. The same distributor rule as the customer tier applies.
                if (allProductIds.Count > 0)
                {
                    var sql = "SELECT " + string.Join(",", psSql) + ",3 as Type " +
                              "FROM price_set AS ps " +
                              "INNER JOIN price_set_detail AS psd ON psd.PriceSetId = ps.Id AND psd.IsValid AND ps.IsValid AND ps.PropertyType=1 AND psd.ProdId IN(" + string.Join(',', allProductIds.Select(o => '?')) + ")" + (customer?.DistributorId > 0 ? $" WHERE ps.DistributorId IN(0, {customer.DistributorId})" : "") + " " + sqlWhere;

                    var paras = new List<object>();
                    paras.AddRange(allProductIds.Select(o => (object)o));
                    var datas = conn.Query<ProductUnitPriceItem>(sql, paras.ToArray());

                    cancellationToken.ThrowIfCancellationRequested();
                    foreach (var item in datas)
                    {
                        if (priceSetProducts.Any(t => t.ProdId == item.ProdId && t.ProdUnitId == item.ProdUnitId)) continue;
                        priceSetProducts.Add(item);
                        if (allProductUnitList.TryGetValue(item.ProdId, out var prodUnits) && prodUnits.Count == priceSetProducts.Count(priceItem => priceItem.ProdId == item.ProdId))
                        {
                            allProductIds.Remove(item.ProdId);
                        }
                    }
                }
                #endregion

                // Groups the collected rows by product. Within a product, rows are ordered by
                // newest ModifyTime, duplicates by ProdUnitId are dropped through the Compare
                // comparer, and the rest are sorted by Type. Only product, unit and price are
                // carried into the items.
                var applyPriceList = priceSetProducts.GroupBy(g => g.ProdId).Select(g => new ProductPriceApplyItem
                {
                    ProdId = g.Key,
                    Items = g.OrderByDescending(t => t.ModifyTime).Distinct(new Common.Compare<ProductUnitPriceItem>((l, r) => l.ProdUnitId == r.ProdUnitId)).OrderBy(t => t.Type).Select(t => new UnitPriceItem
                    {
                        ProdId = t.ProdId,
                        ProdUnitId = t.ProdUnitId,
                        Price = t.Price,
                    }).ToList(),
                }).ToList();

                // Fills units the price sets did not cover by borrowing the price of a priced unit
                // with the same factor. Example: an unpriced aux unit with factor 1 and a base
                // unit priced 5.00 give the aux unit 5.00. A unit that already has a price gets a
                // second entry with the same price.
                applyPriceList.ForEach(priceSetProduct =>
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    // A product with no candidate units is left as it is.
                    if (!allProductUnitList.TryGetValue(priceSetProduct.ProdId, out var productUnits)) return;
                    // Pairs each price row with the candidate unit it belongs to, so rows for unit
                    // ids the product does not list are dropped.
                    var hasPriceItems = priceSetProduct.Items.Join(productUnits, s => s.ProdUnitId, t => t.UnitId, (s, t) =>
                    {
                        return new { UnitItem = t, PriceItem = s };
                    }).ToList();

                    // With no priced candidate unit there is nothing to borrow from, so the
                    // product is left for derivation in the final loop.
                    if (!hasPriceItems.Any()) return;
                    productUnits.ForEach(u =>
                    {
                        cancellationToken.ThrowIfCancellationRequested();
                        var priceItem = priceSetProduct.Items.FirstOrDefault(p => p.ProdUnitId == u.UnitId);
                        if (priceItem != null)
                        {
                            priceSetProduct.Items.Add(new UnitPriceItem
                            {
                                ProdId = u.ProdId,
                                ProdUnitId = u.UnitId,
                                Price = priceItem.Price,
                            });
                        }
                        else
                        {
                            // Takes the first priced unit with an equal factor. If there is none,
                            // this unit stays unpriced here.
                            var maybe = hasPriceItems.FirstOrDefault(h => h.UnitItem.UnitFactor == u.UnitFactor);
                            if (maybe != null)
                            {
                                priceSetProduct.Items.Add(new UnitPriceItem
                                {
                                    ProdId = u.ProdId,
                                    ProdUnitId = u.UnitId,
                                    Price = maybe.PriceItem.Price,
                                });
                            }
                        }

                    });
                });

                //获取全部产品的销售价格
                foreach (var prodId in productIds)
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    // Builds one result per requested id, in request order; a repeated id gets a
                    // repeated entry.
                    var priceItem = applyPriceList.FirstOrDefault(r => r.ProdId == prodId);
                    var salePriceProduct = new ProductPriceApplyItem
                    {
                        Items = new List<UnitPriceItem>(),
                        ProdId = prodId,
                    };
                    // A product without candidate units keeps an empty list, so it gets an empty
                    // Items list and no history lookup.
                    if (!allProductUnitList.TryGetValue(prodId, out var productUnits))
                    {
                        productUnits = new List<ProductUnitItemDto>();
                    }
                    if (productUnits.Any())
                    {
                        var minUnit = productUnits.FirstOrDefault(p => p.UnitType == UnitTypeEnum.SmallUnit);
                        var baseUnit = productUnits.FirstOrDefault(p => p.UnitType == UnitTypeEnum.Base);
                        var auxUnit = productUnits.FirstOrDefault(p => p.UnitType == UnitTypeEnum.Aux);

                        // A missing small or aux unit counts as factor 1 in the derivation below.
                        decimal minFactor = minUnit?.UnitFactor ?? 1;
                        decimal auxFactor = auxUnit?.UnitFactor ?? 1;
                        foreach (var productUnit in productUnits)
                        {
                            // A product with no collected price rows gets no national-sale items
                            // but still receives history prices below.
                            var priceApplyItem = applyPriceList.FirstOrDefault(p => p.ProdId == salePriceProduct.ProdId);
                            if (priceApplyItem==null) continue;
                            var unitPrice = priceApplyItem.Items.FirstOrDefault(unit => unit.ProdUnitId == productUnit.UnitId);
                            // A unit with its own price, direct or borrowed above, uses that price
                            // unchanged.
                            if (unitPrice != null)
                            {
                                salePriceProduct.Items.Add(new UnitPriceItem
                                {
                                    ProdId = productUnit.ProdId,
                                    ProdUnitId = productUnit.UnitId,
                                    Price = unitPrice.Price,
                                    PriceType = PriceType.NationSale,
                                    UnitName = productUnit.UnitName,
                                    UnitType = productUnit.UnitType,
                                    UnitTypeName = productUnit.UnitTypeName,
                                });
                            }
                            else
                            {
                                //校验是否存在小单位的价格
                                var smallSetting = priceApplyItem.Items.FirstOrDefault(unit => unit.ProdUnitId == minUnit?.UnitId);
                                // Otherwise a price is derived from a reference unit, tried in the
                                // order small, base, aux. minPriceCalcMul holds that reference
                                // unit's factor.
                                decimal minPriceCalcMul = minFactor;
                                if (smallSetting == null)
                                {
                                    //看下是否存在基本单位的价格
                                    smallSetting = priceApplyItem.Items.FirstOrDefault(unit => unit.ProdUnitId == baseUnit?.UnitId);
                                    minPriceCalcMul = 1.0M;
                                }
                                if (smallSetting == null)
                                {
                                    //看下是否存在辅单位的价格
                                    smallSetting = priceApplyItem.Items.FirstOrDefault(unit => unit.ProdUnitId == auxUnit?.UnitId);
                                    minPriceCalcMul = auxFactor;
                                }
                                // Price equals the reference price times the reference factor
                                // divided by this unit's factor, rounded to 4 places. Example: a
                                // small unit with factor 12 priced 2.50 gives a factor-1 unit
                                // 30.0000 and a factor-6 unit 5.0000. If no reference price
                                // exists, the unit gets no national-sale item.
                                if (smallSetting != null)
                                {
                                    //价格参考最小单位,就是用最小的去乘以最小单位与该单位的因子
                                    salePriceProduct.Items.Add(new UnitPriceItem
                                    {
                                        ProdId = productUnit.ProdId,
                                        ProdUnitId = productUnit.UnitId,
                                        Price = decimal.Round(smallSetting.Price * (minPriceCalcMul) / productUnit.UnitFactor,4),
                                        PriceType = PriceType.NationSale,
                                        UnitName = productUnit.UnitName,
                                        UnitType = productUnit.UnitType,
                                        UnitTypeName = productUnit.UnitTypeName,
                                    });
                                }
                            }
                        }

                        //获取该产品的历史价格
                        var logPriceList = conn.GetEntities<HistoryPriceEntity>(q => q.Where(o => o.IsValid && o.CustId == customerId && productIds.Contains(o.ProdId))).Where(o => o.ProdId == prodId).GroupBy(o => o.UnitId).Select(x => new
                        {
                            UnitId = x.Key,
                            Price = (x.OrderByDescending(a => a.Id)).FirstOrDefault().Price
                        }).ToList();

                        cancellationToken.ThrowIfCancellationRequested();

                        // logPriceList holds the valid HistoryPriceEntity rows for this customer
                        // and product, grouped by unit; within each unit the row with the highest
                        // Id supplies the price.
                        if (logPriceList.Count > 0)
                        {
                            logPriceList.ForEach(log =>
                            {
                                //判断此产品是否存在这个单位下
                                cancellationToken.ThrowIfCancellationRequested();
                                // History items are added next to the national-sale items, so one
                                // unit can appear twice with different PriceType. History for
                                // units the product does not list is ignored.
                                var logUnit = productUnits.FirstOrDefault(x => x.UnitId == log.UnitId);
                                if (logUnit != null)
                                {
                                    salePriceProduct.Items.Add(new UnitPriceItem
                                    {

                                        ProdUnitId = log.UnitId,
                                        UnitName = logUnit.UnitName,
                                        UnitType = logUnit.UnitType,
                                        UnitTypeName = logUnit.UnitTypeName,
                                        Price = log.Price,
                                        PriceType = PriceType.History
                                    });
                                }
                            });
                        }

                        // Sets unit name, type and type name on items whose UnitName the IsNull
                        // check flags, taking them from the matching candidate unit. Items already
                        // carrying a name keep their values.
                        if (salePriceProduct.Items.Count > 0)
                        {
                            salePriceProduct.Items.ForEach(reItem =>
                            {
                                cancellationToken.ThrowIfCancellationRequested();
                                //给单位名称赋值
                                var unitData = productUnits.FirstOrDefault(p => p.UnitId == reItem.ProdUnitId);
                                if (unitData != null && reItem.UnitName.IsNull())
                                {
                                    reItem.UnitName = unitData.UnitName;
                                    reItem.UnitType = unitData.UnitType;
                                    reItem.UnitTypeName = unitData.UnitTypeName;
                                }
                            });
                        }
                    }

                    // Every requested id gets an entry here, even one that ended up with no
                    // prices.
                    resultList.Add(salePriceProduct);
                }
            });
            return resultList;
        }

        /// <summary>
        /// 获取最近3次购买
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public async Task<List<ProductDto>> GetRecentlyPurchaseAsync(long customerId)
        {
            // Takes the customer's three latest valid orders by ICBillDate, breaking ties by
            // higher Id. It then loads their valid detail lines and returns the referenced
            // products with units included.
            var sedos = await _sedoOrderService.GetEntitiesAsync(q => q
                .Where(o => o.IsValid && o.CustId == customerId).OrderByDescending(o => o.ICBillDate).ThenByDescending(t=>t.Id).Take(3));
            // billIds is evaluated lazily over the loaded orders. A customer with no orders gives
            // no ids, so no detail lines and no products.
            var billIds = sedos.Select(x => x.Id);
            var sedoDetls = await _sedoDetlService.GetEntitiesAsync(query =>
            {
                query = query.Where(r => billIds.Contains(r.BillId));
                query = query.Where(r => r.IsValid);
                return query;
            });
            var products = await _productService.GetEntitiesByIdsAsync(sedoDetls.Select(x => x.ProdId).ToList());
            return products.Select(p => ProductEntity2ProductDto(p, true)).ToList();
        }

        public async Task SetFavoriteAsync(UserProductFavoritesCreateOrUpdateDto dto, bool state)
        {
            // Passes the dto and state straight to the favorite service.
            await _userProductFavoriteService.SetFavoriteAsync(dto,state);
        }

        public async Task<List<UserProductFavoriteEntity>> GetFavoriteAsync(long userId, List<long> productIds, CancellationToken cancellationToken = default)
        {
            // Returns the user's favorite rows, limited to the given product ids.
            var entities = await _userProductFavoriteService.GetEntitiesAsync(query =>
            {
                query = query.Where(t => t.UserId == userId && productIds.Contains(t.ProdId));
                return query;
            });
            return entities;
        }
        public async Task<Tuple<long, List<ProductDto>>> GetEntitySetAsync(ProductQueryCondition condition, int index, int pageSize, CancellationToken cancellationToken=default)
        {
            // Paging and mapping are done by the product service. The token is checked again after
            // the call, so a cancellation that arrives during the call throws even when the result
            // is ready.
            var result = await _productService.GetPageListAsync(condition, index, pageSize, cancellationToken);
            cancellationToken.ThrowIfCancellationRequested();
            return result;
        }

        public async Task<List<ProductDto>> GetEntitiesAsync(List<long> productIds, bool includeUnits)
        {
            // Returns null when the service returns null; otherwise one DTO per entity, with units
            // only when includeUnits is set.
            var entities = await _productService.GetEntitiesByIdsAsync(productIds);
            return entities?.Select(p => ProductEntity2ProductDto(p, includeUnits)).ToList();
        }

        public async Task<List<ProductExtLineRetDto>> GetProductLinesAsync(ProductLineQueryCondition condition)
        { 
           // Forwards the condition to the product service unchanged.
           return await _productService.GetProductLinesAsync(condition);
        }

        /// <summary>
        /// 保存常拜访发常购
        /// </summary>
        /// <param name="useFrequencies"></param>
        /// <returns></returns>
        public Task SaveOrUpdateCustomerUseFrequencyAsync(List<ProductCustomerUseFrequencyDto> useFrequencies, CancellationToken cancellationToken = default)
        {
            // Saving is delegated to the use-frequency service taken from StoreRoom.Default.
            return _productCustomerUseFrequencyService.SaveByDtoAsync(useFrequencies, cancellationToken);
        }

        /// <summary>
        /// 获取最近更新时间
        /// </summary>
        /// <param name="custId"></param>
        /// <returns></returns>
        public Task<DateTime> GetCustomerUseFrequencyLeastPullTimeAsync(long custId, CancellationToken cancellationToken = default)
        {
            // Asks the same use-frequency service for its update time for this customer.
            return _productCustomerUseFrequencyService.GetLeastUpdateTimeAsync(custId, cancellationToken);
        }

        /// <summary>
        /// 保存库存
        /// </summary>
        /// <param name="results">真实库存</param>
        /// <returns></returns>
        public async Task SaveStockInfosAsync(List<ICStockBalTruthDto> results)
        {
            // Passes the stock results unchanged to the stock balance service.
            await _icStockBalService.SaveStockInfosAsync(results);
        }

        /// <summary>
        /// 获取有库存的商品的数量
        /// </summary>
        /// <param name="distributorId"></param>
        /// <param name="companyId"></param>
        /// <param name="warehouseIds"></param>
        /// <param name="productId"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public async Task<(bool hasStock, decimal stockQty)> GetProductStockLocalAsync(long distributorId, long companyId, long productId, List<long> warehouseIds = null, long? orderId = null)
        {
            // Quantity added back from the order's own lines when orderId refers to an order of
            // the IncompleteSales_Order source type. It stays 0 for any other order or when no id
            // is given.
            decimal changeQty = 0;
            if (orderId.HasValue)
            {
                var order = await _sedoOrderService.GetEntityAsync(orderId.Value);
                // SourceSysTypeId is compared as text, so the enum's numeric value is formatted
                // into a string first.
                if (order != null && order.SourceSysTypeId == $"{(long)SourceSysTypeEnum.IncompleteSales_Order}")
                {
                    //说明是未完成销退
                    var detail = await _sedoDetlService.GetEntitiesAsync(query =>
                    {
                        query = query.Where(r => r.BillId == orderId.Value);
                        query = query.Where(r => r.ProdId == productId);
                        return query;
                    });
                    if (detail != null) changeQty = detail.Sum(r => r.ChangeQty);      
                }
            }
            // Balances for the distributor, company and product. When warehouseIds is null or
            // empty, every warehouse is included.
            var stockBalEntiys = (await _icStockBalService.GetEntitiesAsync(query =>
            {
                query = query.Where(r => r.DistributorId == distributorId && r.CompanyId == companyId && r.ProdId == productId);
                query = query.WhereIf(warehouseIds?.Count>0, r=>warehouseIds.Contains(r.WarehouseId));
                return query;
            }));

            // No balance rows means (false, 0), whatever changeQty is. Otherwise the usable
            // quantities are summed across warehouses and changeQty is added. Example: 10 and 5
            // usable with changeQty 2 gives (true, 17).
            if (stockBalEntiys.Count == 0) return (false, 0);
            return (true, stockBalEntiys.Sum(r => r.UsableQty) + changeQty);
        }
        /// <summary>
        /// 获取产品的库存数
        /// </summary>
        /// <param name="distributorId"></param>
        /// <param name="companyId"></param>
        /// <param name="warehouseId"></param>
        /// <param name="productIds"></param>
        /// <returns></returns>
        public async Task<Dictionary<long, StockResultDto>> GetProductStockAsync(long distributorId, long companyId, long warehouseId, List<long> productIds = null)
        {
            // Maps the balances onto StockResultDto keyed by product id. ToDictionary throws if a
            // product id repeats, and a null service result yields null.
            return await _icStockBalService.GetProductStockAsync(distributorId, companyId, warehouseId, productIds).ContinueWith(task =>
            {
                var result = task.Result;
                return result?.Select(r => new StockResultDto
                {
                    CompanyId = r.CompanyId,
                    DistributorId = r.DistributorId,
                    ProductId = r.ProdId,
                    UsableQty = r.UsableQty,
                    WarehouseId = r.WarehouseId,
                }).ToDictionary(result => result.ProductId);
            });
        }

        public Task<List<ProductBrandRetDto>> QueryBrandsAsync(long[] productLineId, CancellationToken cancellationToken = default)
        {
            // Forwards the product line ids and token to the product service.
            return _productService.QueryBrandDtosAsync(productLineId, cancellationToken);
        }

        public Task<List<ProductLineDto>> GetProductLinesCategoryAsync(ProductLineQueryCondition condition)
        {
            // Forwards the condition to the product service without awaiting.
            return _productService.GetProductLinesCategoryAsync(condition);
        }

    }
}
