/*
 * Builds per-unit prices for one customer and a list of product ids, using price sets and the
 * customer's price history, all inside one database transaction. Prices are searched in three
 * tiers: price sets tied to the customer, then to the customer's type, then general price sets.
 * Each tier after the first only queries products that still have an unpriced unit. The rows found
 * are grouped per product. A unit without its own row then takes the price of a unit with the same
 * factor, or a price converted from the min, base or aux unit price through their factors. Each
 * requested id gets one result with Standard prices followed by the latest History price per unit.
 * The cancellation token is checked between steps and inside loops, so cancelling throws an
 * OperationCanceledException from inside the transaction callback.
 */
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Stores.Common;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using SQLite;
using Xamarin.Essentials;

namespace LanvoBex.Mobile.Stores.AppService
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Data;
    using Data.Enums;
    using Data.Models.Inventory;
    using Dto;

    public partial class ProductAppService
    {

        /// <summary>
        /// Returns one ProductPriceApplyItem per entry of productIds, in input order. An id with no
        /// product row, or with no unit id above 0, still gets an item, but its Items list is
        /// empty.
        /// </summary>
        public async Task<List<ProductPriceApplyItem>> GetProductPriceAsync(long customerId, List<long> productIds, CancellationToken cancellationToken = default)
        {
            var resultList = new List<ProductPriceApplyItem>();
            // resultList is filled only inside this transaction callback and is returned after the
            // awaited transaction call completes.
            await _dbContext.RunInTransactionAsync((conn) =>
            {
                // The customer type id comes from CustomerEntity first and falls back to
                // CustomerStdExtEntity. It stays 0 when neither row exists, and 0 turns off the
                // customer-type tier below.
                long CustTypeId = 0;
                var customerEntity = conn.GetEntity<CustomerEntity>(customerId);
                if (customerEntity != null)
                {
                    CustTypeId = customerEntity.CustTypeId;
                }
                else
                {
                    var customerStdExtEntity = conn.GetEntity<CustomerStdExtEntity>(r => r.CustomerId == customerId);
                    if (customerStdExtEntity != null)
                    {
                        CustTypeId = customerStdExtEntity.CustTypeId;
                    }
                }

                var prodList = conn.GetEntitiesByIds<ProductEntity>(productIds);
                cancellationToken.ThrowIfCancellationRequested();
                // Each product gives up to three units: aux, base with a fixed factor of 1, and
                // min. ToDictionary forces the lazy SelectMany, so the cancellation check inside
                // the lambda runs here.
                var allProductUnitList = prodList.SelectMany(p =>
                    {
                        cancellationToken.ThrowIfCancellationRequested();
                        var aux = new ProductUnitItemDto()
                        {
                            ProdId = p.Id,
                            UnitId = p.AuxUnitId,
                            UnitName = p.AuxUnitName,
                            UnitType = UnitTypeEnum.Aux,
                            UnitFactor = p.AuxFactor,
                            UnitTypeName = UnitTypeEnum.Aux.GetDescription()
                        };
                        var bas = new ProductUnitItemDto()
                        {
                            ProdId = p.Id,
                            UnitId = p.BaseUnitId,
                            UnitName = p.BaseUnit,
                            UnitType = UnitTypeEnum.Base,
                            UnitFactor = 1m,
                            UnitTypeName = UnitTypeEnum.Base.GetDescription()
                        };
                        var min = new ProductUnitItemDto()
                        {
                            ProdId = p.Id,
                            UnitId = p.MinUnitId,
                            UnitName = p.MinUnitName,
                            UnitType = UnitTypeEnum.Min,
                            UnitFactor = p.MinFactor,
                            UnitTypeName = UnitTypeEnum.Min.GetDescription()
                        };
                        // Units with UnitId 0 or below are dropped. A product whose three unit ids
                        // are all 0 or below therefore gets no dictionary key at all.
                        return new[] {aux, bas, min}.Where(r => r.UnitId > 0);
                    }).GroupBy(r => r.ProdId)
                    .ToDictionary(r => r.Key, r => r.ToList());

                var dto = new List<ProductUnitPriceItem>();

                // productIdList is a working copy. An id is removed once all of its units have a
                // price row, so later tiers skip it. productIds stays intact for the final loop.
                var productIdList = productIds.ToList();
                var fields = new List<string>
                        {
                            $"psd.ProdId as ProdId",
                            $"psd.Price as Price",
                            $"psd.ProdUnitId as ProdUnitId",
                            $"ps.CreateTime as CreateTime",
                            $"ps.ModifyTime as ModifyTime"
                        };
                // LFS is a single space appended after each IN list and adds only whitespace to
                // the SQL.
                string LFS = " ";
                if (productIdList.Count > 0)
                {
                    // Tier 1 uses customer-bound price sets (RelationType 1, PropertyType 2),
                    // tagged Type 1. The IN list has one '?' per remaining id: ids [5, 9] give
                    // "IN(?,?)" with args [customerId, 5, 9], so the customer id binds the first
                    // placeholder.
                    var sql = $"SELECT {string.Join(",", fields)}" +
                              ",1 as Type " +
                              "FROM price_set_customer_rel AS pscr " +
                              "INNER JOIN price_set AS ps ON pscr.PriceSetId = ps.Id AND pscr.IsValid AND ps.IsValid AND ps.RelationType=1 AND ps.PropertyType=2 AND pscr.CustomerId = ? " +
                              $"INNER JOIN price_set_detail AS psd ON psd.PriceSetId = ps.Id AND psd.IsValid AND psd.ProdId IN({string.Join(',', productIdList.Select(o => '?'))}) {LFS}";
                    var args = new List<object>();
                    args.Add(customerId);
                    args.AddRange(productIdList.Select(o => (object) o));
                    var data1 = conn.Query<ProductUnitPriceItem>(sql, args.ToArray());
                    cancellationToken.ThrowIfCancellationRequested();
                    foreach (var item in data1)
                    {
                        // A (ProdId, ProdUnitId) pair is kept only the first time it appears
                        // across all tiers. A customer-level price for a unit therefore wins over
                        // type-level and general prices for that unit. Within one tier, the first
                        // row the query returns wins.
                        if (!dto.Any(t => t.ProdId == item.ProdId && t.ProdUnitId == item.ProdUnitId))
                        {
                            dto.Add(item);
                            // A price row for a product with no valid units has no dictionary key,
                            // so that product stays in the working list.
                            if (allProductUnitList.TryGetValue(item.ProdId, out var unitList) && unitList.Count == dto.Count(priceItem=>priceItem.ProdId==item.ProdId))
                            {
                                // For a product with aux, base and min units, the id is removed
                                // once three price rows with distinct unit ids for it are in dto.
                                // With only two rows it stays, and the next tier is queried for
                                // it.
                                productIdList.Remove(item.ProdId);
                            }
                        }
                    }
                }

                // Tier 2 uses price sets bound to the customer's type (RelationType 2,
                // PropertyType 2), tagged Type 2. It is skipped when the type id is 0 or every
                // product is already fully priced. The same keep-first and removal rules apply.
                if (productIdList.Count > 0 && CustTypeId > 0)
                {
                    var sql = $"SELECT {string.Join(",", fields)}" +
                              ",2 as Type " +
                              "FROM price_set_cust_type_rel AS psctr " +
                              "INNER JOIN price_set AS ps ON psctr.PriceSetId = ps.Id AND psctr.IsValid AND ps.IsValid AND ps.RelationType=2 AND ps.PropertyType=2 AND psctr.CustomerTypeId = ? " +
                              $"INNER JOIN price_set_detail AS psd ON psd.PriceSetId = ps.Id AND psd.IsValid AND psd.ProdId IN({string.Join(',', productIdList.Select(o => '?'))}) {LFS}";
                    var args = new List<object>();
                    args.Add(CustTypeId);
                    args.AddRange(productIdList.Select(o => (object) o));
                    var data2 = conn.Query<ProductUnitPriceItem>(sql, args.ToArray());
                    cancellationToken.ThrowIfCancellationRequested();
                    foreach (var item in data2)
                    {
                        if (!dto.Any(t => t.ProdId == item.ProdId && t.ProdUnitId == item.ProdUnitId))
                        {
                            dto.Add(item);
                            if (allProductUnitList.TryGetValue(item.ProdId, out var unitList) && unitList.Count == dto.Count(priceItem=>priceItem.ProdId==item.ProdId))
                            {
                                productIdList.Remove(item.ProdId);
                            }
                        }
                    }
                }

                if (productIdList.Count > 0)
                {
                    // Tier 3 uses price sets with PropertyType 1, matched only by product id,
                    // tagged Type 3. It is the last source, so products still listed afterwards
                    // keep whatever partial prices the earlier tiers gave.
                    var sql = $"SELECT {string.Join(",", fields)}" +
                              ",3 as Type " +
                              "FROM price_set AS ps " +
                              $"INNER JOIN price_set_detail AS psd ON psd.PriceSetId = ps.Id AND psd.IsValid AND ps.IsValid AND ps.PropertyType=1 AND psd.ProdId IN({string.Join(',', productIdList.Select(o => '?'))}) {LFS}";
                    var args = new List<object>();
                    args.AddRange(productIdList.Select(o => (object) o));
                    var data3 = conn.Query<ProductUnitPriceItem>(sql, args.ToArray());
                    cancellationToken.ThrowIfCancellationRequested();
                    foreach (var item in data3)
                    {
                        if (!dto.Any(t => t.ProdId == item.ProdId && t.ProdUnitId == item.ProdUnitId))
                        {
                            dto.Add(item);
                            if (allProductUnitList.TryGetValue(item.ProdId, out var unitList) && unitList.Count == dto.Count(priceItem=>priceItem.ProdId==item.ProdId))
                            {
                                productIdList.Remove(item.ProdId);
                            }
                        }
                    }
                }

                // Rows are grouped per product and ordered newest ModifyTime first, and Distinct
                // with the Compare comparer is applied on ProdUnitId. They are then ordered by
                // Type, so customer prices precede type and general ones. OrderBy is stable, so
                // rows of equal Type keep the ModifyTime order. Only the unit id and price are
                // carried forward.
                var priceSetProductList = dto.GroupBy(g => g.ProdId).Select(g => new ProductPriceApplyItem()
                {
                    ProdId = g.Key,
                    Items = g
                        .OrderByDescending(t => t.ModifyTime)
                        .Distinct(new Compare<ProductUnitPriceItem>((l, r) => l.ProdUnitId == r.ProdUnitId))
                        .OrderBy(t => t.Type).Select(t => new UnitPriceItem
                        {
                            ProdUnitId = t.ProdUnitId,
                            Price = t.Price
                        }).ToList()
                }).ToList();

                // This pass extends each product's Items by spreading prices to its units. A
                // product with no units, or with no priced unit among its own units, is left as it
                // is.
                priceSetProductList.ForEach(priceSetProduct =>
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    if (!allProductUnitList.TryGetValue(priceSetProduct.ProdId, out var productUnits))
                    {
                        return;
                    }
                    // Pairs each price item with the product unit it belongs to, leaving out items
                    // whose unit id is not one of the product's units. ToList materializes the
                    // pairs before Items is appended to below.
                    var hasPriceItems = priceSetProduct.Items.Join(productUnits, s => s.ProdUnitId, t => t.UnitId,
                        (s, t) => new {UnitItem = t, PriceItem = s}).ToList();
                    if (hasPriceItems.Count <= 0)
                    {
                        return;
                    }

                    productUnits.ForEach(u =>
                    {
                        cancellationToken.ThrowIfCancellationRequested();

                        // A unit that already has a price gets a second entry with the same price
                        // at the end of Items. Later lookups use FirstOrDefault, so the earlier
                        // entry is the one read.
                        var hasPriceItem = priceSetProduct.Items.FirstOrDefault(p => p.ProdUnitId == u.UnitId);
                        if (hasPriceItem != null)
                        {
                            priceSetProduct.Items.Add(new UnitPriceItem()
                            {
                                ProdUnitId = u.UnitId,
                                Price = hasPriceItem.Price
                            });
                        }
                        else
                        {
                            // A unit without its own price takes the price of the first priced
                            // unit with an equal factor. For example, an aux unit with factor 1
                            // takes a priced base unit's price, since base is always 1. With no
                            // factor match, the unit is left for the conversion step in the final
                            // loop.
                            var parity = hasPriceItems.FirstOrDefault(h => h.UnitItem.UnitFactor == u.UnitFactor);
                            if (parity != null)
                            {
                                priceSetProduct.Items.Add(new UnitPriceItem()
                                {
                                    ProdUnitId = u.UnitId,
                                    Price = parity.PriceItem.Price
                                });
                            }
                        }
                    });
                });

                // Final assembly walks the original productIds, so output order and count match
                // the input.
                foreach (var prodId in productIds)
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    var result = new ProductPriceApplyItem()
                    {
                        Items = new List<UnitPriceItem>(),
                        ProdId = prodId
                    };
                    // An id with no units uses an empty list. That skips standard pricing and
                    // filters out every history row below.
                    if (!allProductUnitList.TryGetValue(prodId, out var productUnits))
                    {
                        productUnits = new List<ProductUnitItemDto>();
                    }

                    if (productUnits.Any())
                    {
                        var baseUnit = productUnits.FirstOrDefault(p => p.UnitType == UnitTypeEnum.Base);
                        var minUnit = productUnits.FirstOrDefault(p => p.UnitType == UnitTypeEnum.Min);
                        // A missing min or aux unit defaults its factor to 1. These factors are
                        // used only when converting from that unit's price.
                        decimal defaultMinFactor = minUnit?.UnitFactor ?? 1;
                        var auxUnit = productUnits.FirstOrDefault(p => p.UnitType == UnitTypeEnum.Aux);
                        decimal defaultAuxFactor = auxUnit?.UnitFactor ?? 1;
                        foreach (var productUnit in productUnits)
                        {
                            // p is null when no tier produced a price for this product, so the
                            // result gets no Standard entries.
                            var p = priceSetProductList.FirstOrDefault(p => p.ProdId == prodId);
                            if (p != null)
                            {
                                var unit = p.Items.FirstOrDefault(unit => unit.ProdUnitId == productUnit.UnitId);
                                if (unit != null)
                                {
                                    result.Items.Add(new UnitPriceItem()
                                    {
                                        ProdUnitId = productUnit.UnitId,
                                        Price = unit.Price,
                                        PriceType = PriceType.Standard,
                                        UnitName = productUnit.UnitName,
                                        UnitType = productUnit.UnitType,
                                        UnitTypeName = productUnit.UnitTypeName
                                    });
                                }
                                else
                                {
                                    // For a unit without its own entry, the reference price is the
                                    // min unit's, else the base unit's, else the aux unit's, each
                                    // with that unit's factor. The result is reference price ×
                                    // reference factor ÷ target factor, rounded to 4 places with
                                    // decimal.Round's default to-even midpoint rounding. For
                                    // example, a base price of 24 with a target factor of 12 gives
                                    // 24 × 1 ÷ 12 = 2. If none of the three has a price, the unit
                                    // gets no Standard entry.
                                    unit = p.Items.FirstOrDefault(unit => unit.ProdUnitId == minUnit?.UnitId);
                                    decimal parityFactor = defaultMinFactor;

                                    if (unit == null)
                                    {
                                        unit = p.Items.FirstOrDefault(unit => unit.ProdUnitId == baseUnit?.UnitId);
                                        parityFactor = 1.0m;
                                    }

                                    if (unit == null)
                                    {
                                        unit = p.Items.FirstOrDefault(unit => unit.ProdUnitId == auxUnit?.UnitId);
                                        parityFactor = defaultAuxFactor;
                                    }

                                    if (unit != null)
                                    {
                                        result.Items.Add(new UnitPriceItem()
                                        {
                                            ProdUnitId = productUnit.UnitId,
                                            Price = decimal.Round(unit.Price * parityFactor / productUnit.UnitFactor,
                                                4),
                                            PriceType = PriceType.Standard,
                                            UnitName = productUnit.UnitName,
                                            UnitType = productUnit.UnitType,
                                            UnitTypeName = productUnit.UnitTypeName
                                        });
                                    }
                                }
                            }
                        }
                    }

                    // History rows are loaded for this customer and every requested product on
                    // each pass of the loop, then narrowed to the current product below.
                    var hisEntityList = conn.GetEntities<HistoryPriceEntity>(q =>
                        q.Where(o => o.IsValid && o.CustId == customerId && productIds.Contains(o.ProdId)));
                    cancellationToken.ThrowIfCancellationRequested();
                    // Per unit, the history price comes from the row with the highest Id. For
                    // example, rows with Id 7 at price 3.5 and Id 12 at price 3.8 for one unit
                    // yield 3.8.
                    var resultList1 = hisEntityList
                        .Where(a => a.ProdId == prodId).GroupBy(r => r.UnitId)
                        .Select(x => new
                        {
                            UnitId = x.Key,
                            Price = x.OrderByDescending(a => a.Id).FirstOrDefault().Price
                        }).ToList();

                    if (resultList1.Count > 0)
                    {
                        resultList1.ForEach(log =>
                        {
                            cancellationToken.ThrowIfCancellationRequested();

                            var productUnitRow =
                                productUnits.FirstOrDefault(x => x.UnitId == log.UnitId);
                            // History prices for unit ids outside the product's unit list are
                            // dropped. Kept ones are appended after the Standard entries as
                            // PriceType.History, so a unit can carry both kinds.
                            if (productUnitRow != null)
                            {
                                result.Items.Add(new UnitPriceItem()
                                {
                                    ProdUnitId = log.UnitId,
                                    UnitName = productUnitRow.UnitName,
                                    UnitType = productUnitRow.UnitType,
                                    UnitTypeName = productUnitRow.UnitTypeName,
                                    Price = log.Price,
                                    PriceType = PriceType.History
                                });
                            }
                        });
                    }

                    // Copies unit name and type from the product's unit list into entries for
                    // which UnitName.IsNull() is true. Entries whose unit id is not in the list
                    // are left unchanged.
                    if (result.Items.Count > 0)
                    {
                        foreach (var reItem in result.Items)
                        {
                            cancellationToken.ThrowIfCancellationRequested();

                            var row1 = productUnits.FirstOrDefault(p => p.UnitId == reItem.ProdUnitId);
                            if (row1 != null && reItem.UnitName.IsNull())
                            {
                                reItem.UnitName = row1.UnitName;
                                reItem.UnitType = row1.UnitType;
                                reItem.UnitTypeName = row1.UnitTypeName;
                            }
                        }
                    }

                    // Exactly one result is added per input id, even when its Items list is empty.
                    resultList.Add(result);
                }
            });

            return resultList;
        }
    }
}
