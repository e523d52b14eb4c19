// Stand-in for the app's REST server: the stock, stock transfers, activities, activity checks, coupons and offers of jobs 8 and 9.
using System.Globalization;
using System.Text.Json.Nodes;

namespace ApiServer;

public static class ProductEndpoints
{
    public static void Map(WebApplication app)
    {
        // IInventoryApi.SearchProductStockAsync (stock query) and IProductApi.GetProductStockAsync
        // (the product lists' stock): one row per product, warehouse and lot, in minimum units.
        app.MapPost("/mobile/api/inventory/icstockbal/_mobile/_search", async (HttpRequest req) =>
            Db.Paged(Db.Page(Stock(await Db.BodyAsync(req)), req)));
        // IInventoryApi.GetProductStockSummaryAsync -> ProductStockSummaryDto (usable quantity and tons)
        app.MapPost("/mobile/api/inventory/icstockbal/_mobile/summary", async (HttpRequest req) =>
        {
            var rows = Stock(await Db.BodyAsync(req));
            return Db.Json(Db.Obj(("totalQuantity", (double)rows.Sum(r => Dec(r, "usableTruchQty"))), ("totalWeight", (double)rows.Sum(r => Dec(r, "usableQtyWgt")))));
        });
        // IProductApi.QueryProductBatchesAsync: the lots of each product with usable stock -> List<ProductBatchResultDto>
        app.MapPost("/mobile/api/inventory/icstockbal/oms/search", async (HttpRequest req) =>
        {
            var rows = Stock(await Db.BodyAsync(req), true).Where(r => Dec(r, "usableQty") > 0);
            return Db.ListOf(rows.GroupBy(r => r.L("prodId")).Select(g => Db.Obj(("productId", g.Key),
                ("batchItems", Db.Arr(g.GroupBy(r => r.S("lotNo")).Select(lot => Db.Obj(("batchNo", lot.Key),
                    ("stockQty", (double)lot.Sum(r => Dec(r, "usableQty"))), ("availableBaseUnitRealityQty", (double)lot.Sum(r => Dec(r, "usableQty") / Factor(r))),
                    ("unitName", lot.First().S("minUnitName")), ("validityPeriod", lot.First().S("validityPeriod")), ("shipperCode", lot.First().S("shipperCode")))))))).ToList());
        });

        // IInventoryApi: stock transfers (kept in the StockTransfer table with their lines)
        app.MapPost("/mobile/api/inventory/movestock/search/date", async (HttpRequest req) =>
            Db.ListOf(Transfers(await Db.BodyAsync(req)).GroupBy(t => Day(t, "doBillDate")).OrderByDescending(g => g.Key)
                .Select(g => Db.Obj(("doBillDate", g.Key.ToString("yyyy-MM-ddT00:00:00")), ("totalWeight", (double)g.Sum(t => Dec(t, "totalWeight"))), ("count", g.Count())))));
        app.MapPost("/mobile/api/inventory/movestock/search/list", async (HttpRequest req) =>
            Db.Paged(Db.Page(Transfers(await Db.BodyAsync(req)).OrderByDescending(t => t.S("createTime")).ToList(), req)));
        app.MapGet("/mobile/api/inventory/movestock/{id:long}", (long id) =>
            Db.Table("StockTransfer").Rows().FirstOrDefault(t => t.L("id") == id) is { } bill ? Db.Json(bill) : Db.Error(404, "NotFound", "移库单不存在"));
        app.MapPost("/mobile/api/inventory/movestock/create", (Delegate)(async (HttpContext ctx) => SaveTransfer(await Db.BodyAsync(ctx.Request), ctx, null)));
        // IInventoryApi.UpdateStockTransferAsync: a transfer under audit, changed by its maker
        app.MapPut("/mobile/api/inventory/movestock/update", (Delegate)(async (HttpContext ctx) =>
        {
            var body = await Db.BodyAsync(ctx.Request);
            var bill = Row("StockTransfer", body.L("id"));
            if (bill == null) return Db.Error(404, "NotFound", "移库单不存在");
            if (bill.L("billStatus") != 3 || bill.L("createUserId") != ctx.CurrentUser().L("id")) return Db.Error(400, "NotEditable", "只有本人审核中的移库单可以修改");
            return SaveTransfer(body, ctx, bill);
        }));
        // IProductApi.GetRecentlyPurchaseOfVanTransferAsync: the products of the transfers out of the warehouses -> List<ProductDto>
        app.MapPost("/mobile/api/inventory/movestock/search/recentlprodlist", async (HttpRequest req) =>
        {
            var condition = await Db.BodyAsync(req);
            var ids = Db.Where(Db.Table("StockTransfer").Rows(), condition)
                .SelectMany(t => (t["icStockDetls"] as JsonArray ?? new JsonArray()).OfType<JsonObject>().Select(d => d.L("prodId"))).ToHashSet();
            return Db.ListOf(Db.Table("Product").Rows().Where(p => ids.Contains(p.L("id"))));
        });
    }

    static decimal Dec(JsonObject o, string name) =>
        decimal.TryParse(o.S(name), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : 0;

    static DateTime Day(JsonObject o, string name) => DateTime.TryParse(o.S(name), out var d) ? d.Date : DateTime.MinValue;

    static JsonObject Row(string table, long id) => Db.Table(table).Rows().FirstOrDefault(r => r.L("id") == id);

    /// <summary>Minimum units in one base unit of the row's product.</summary>
    static decimal Factor(JsonObject productOrStock) => Dec(productOrStock, "minFactor") is > 0 and var f ? f : 1;

    // ---- stock -----------------------------------------------------------------------------

    /// <summary>
    /// The stock balances (StockBalance: warehouse, product, lot, reality and usable quantity in
    /// minimum units) with their product and warehouse, one row per product and warehouse (per lot
    /// when byLot), narrowed by the query: product, warehouse, distributor, company, product line,
    /// brand and category ids, CodeOrName (name, code or bar code) and IsExist (only rows with
    /// stock). Quantities are in the minimum unit, or in the base unit when UnitType asks for it;
    /// weights in tons.
    /// </summary>
    static List<JsonObject> Stock(JsonObject condition, bool byLot = false)
    {
        var rows = new List<JsonObject>();
        foreach (var group in Db.Table("StockBalance").Rows().GroupBy(b => (b.L("warehouseId"), b.L("prodId"), byLot ? b.S("lotNo") : null)))
        {
            var balance = group.First();
            if (Row("Product", balance.L("prodId")) is not { } product || Row("Warehouse", balance.L("warehouseId")) is not { } warehouse) continue;
            var row = balance.Clone();
            row["realityQty"] = group.Sum(b => Dec(b, "realityQty"));
            row["usableQty"] = group.Sum(b => Dec(b, "usableQty"));
            if (!byLot) row.Remove("lotNo");
            foreach (var (key, value) in new (string, JsonNode)[]
            {
                ("companyId", warehouse["companyId"]), ("distributorId", warehouse["distributorId"]), ("distributorName", warehouse["distributorName"]),
                ("distributorContractId", warehouse["distributorContractId"]), ("warehouseCode", warehouse["code"]), ("warehouseName", warehouse["name"]),
                ("prodCode", product["code"]), ("prodName", product["name"]), ("simpleName", product["simpleName"]),
                ("minBarCode", product["minBarCode"] ?? product["barCode"]), ("barCode", product["barCode"]),
                ("prodLineId", product["prodLineId"]), ("prodLineName", product["prodLine"]), ("prodBrandId", product["prodBrandId"]),
                ("prodBrandName", product["prodBrand"]), ("prodCategoryId", product["prodCategoryId"]), ("prodCategoryName", product["prodCategory"]),
                ("minUnitId", product["minUnitId"]), ("minUnitName", product["minUnitName"]), ("minFactor", product["minFactor"]),
                ("wgtFactor", product["wgtFactor"]), ("isWelnotoDesc", product.B("isWelnoto") ? "是" : "否"),
            })
                row[key] = value?.DeepClone();
            rows.Add(row);
        }

        var query = condition.Clone();
        var keyword = query.S("codeOrName");
        var onlyExisting = query.B("isExist");
        var inBaseUnit = query.S("unitType") == "1";
        foreach (var name in new[] { "codeOrName", "isExist", "unitType", "unitName" }) query.Remove(name);
        rows = Db.Where(rows, query);
        if (!string.IsNullOrWhiteSpace(keyword))
            rows = rows.Where(r => new[] { "prodName", "prodCode", "simpleName", "minBarCode", "barCode" }
                .Any(f => r.S(f)?.Contains(keyword.Trim(), StringComparison.OrdinalIgnoreCase) == true)).ToList();
        if (onlyExisting) rows = rows.Where(r => Dec(r, "realityQty") != 0).ToList();

        foreach (var row in rows)
        {
            var unit = inBaseUnit ? Factor(row) : 1;
            var tons = Dec(row, "wgtFactor") / Factor(row);
            row["unitName"] = row.S("minUnitName");
            row["realityTruchQty"] = Dec(row, "realityQty") / unit;
            row["usableTruchQty"] = Dec(row, "usableQty") / unit;
            row["realityTruchWgt"] = Dec(row, "realityQty") * tons;
            row["usableQtyWgt"] = Dec(row, "usableQty") * tons;
        }
        return rows;
    }

    // ---- stock transfers -------------------------------------------------------------------

    /// <summary>The transfers that match the query: dates, bill number, statuses, transfer types
    /// (normal or return), warehouse name or code, company and distributor.</summary>
    static List<JsonObject> Transfers(JsonObject condition)
    {
        var rows = Db.Table("StockTransfer").Rows();
        DateTime? begin = DateTime.TryParse(condition.S("beginDoBillDate"), out var b) ? b.Date : null;
        DateTime? end = DateTime.TryParse(condition.S("endDoBillDate"), out var e) ? e.Date : null;
        var billNo = condition.S("billNo");
        var warehouse = condition.S("warehouse");
        var statuses = (condition["billStatus"] as JsonArray)?.Select(Db.Str).ToHashSet() ?? new HashSet<string>();
        var types = (condition["vanSaleMoveTypes"] as JsonArray)?.Select(Db.Str).ToHashSet() ?? new HashSet<string>();
        return rows.Where(t => begin == null || Day(t, "doBillDate") >= begin)
            .Where(t => end == null || Day(t, "doBillDate") <= end)
            .Where(t => string.IsNullOrWhiteSpace(billNo) || t.S("billNo")?.Contains(billNo.Trim(), StringComparison.OrdinalIgnoreCase) == true)
            .Where(t => string.IsNullOrWhiteSpace(warehouse) || new[] { "srcWareHouseName", "destWareHouseName" }.Any(f => t.S(f)?.Contains(warehouse.Trim()) == true))
            .Where(t => statuses.Count == 0 || statuses.Contains(t.S("billStatus")))
            .Where(t => types.Count == 0 || types.Contains(t.S("moveTypeSubId")))
            .Where(t => condition.L("companyId") == 0 || t.L("companyId") == condition.L("companyId"))
            .Where(t => condition.L("distributorId") == 0 || t.L("distributorId") == condition.L("distributorId"))
            .ToList();
    }

    /// <summary>
    /// StockTransferEditDto -> the transfer's id (a new one, or the bill it changes). Two different
    /// warehouses of one distributor and at least one line are required, and the source warehouse
    /// must hold the usable stock of every product; the moved quantity is locked there (usable
    /// stock goes down) until the transfer is posted; a changed bill first gives back its lock.
    /// </summary>
    static IResult SaveTransfer(JsonObject body, HttpContext ctx, JsonObject existing)
    {
        var src = Row("Warehouse", body.L("srcWareHouseId"));
        var dest = Row("Warehouse", body.L("destWareHouseId"));
        if (src == null || dest == null) return Db.Error(400, "WarehouseRequired", "请选择移出仓库和移入仓库");
        if (src.L("id") == dest.L("id")) return Db.Error(400, "SameWarehouse", "移出仓库和移入仓库不能相同");
        if (src.L("distributorId") != dest.L("distributorId")) return Db.Error(400, "OtherDistributor", "移出仓库和移入仓库须属于同一经销商");
        var lines = (body["details"] as JsonArray ?? new JsonArray()).OfType<JsonObject>().Where(d => Dec(d, "quantity") > 0).ToList();
        if (lines.Count == 0) return Db.Error(400, "DetailsRequired", "请添加移库产品");

        var balances = Db.Table("StockBalance").Rows().Where(s => s.L("warehouseId") == src.L("id")).ToList();
        if (existing != null) Lock(existing, -1);
        foreach (var product in lines.GroupBy(d => d.L("prodId")))
        {
            var usable = balances.Where(s => s.L("prodId") == product.Key).Sum(s => Dec(s, "usableQty"));
            var moved = product.Sum(d => Dec(d, "minUnitQty"));
            if (moved > usable)
            {
                if (existing != null) Lock(existing, 1);
                return Db.Error(400, "StockShortage", $"{Row("Product", product.Key)?.S("name") ?? product.Key.ToString()} 在{src.S("name")}的可用库存不足（可用 {usable}，移库 {moved}）");
            }
        }

        var id = existing?.L("id") ?? Db.NextId();
        var details = new JsonArray();
        decimal totalWeight = 0, totalMin = 0, totalBase = 0;
        foreach (var line in lines)
        {
            var product = Row("Product", line.L("prodId"));
            var min = Dec(line, "minUnitQty");
            var factor = product == null ? 1 : Factor(product);
            var weight = product == null ? Dec(line, "weight") : min / factor * Dec(product, "wgtFactor");
            totalWeight += weight; totalMin += min; totalBase += min / factor;
            var detail = line.Clone();
            detail["id"] = Db.NextId();
            detail["prodName"] = line.S("prodName") ?? product?.S("name");
            detail["prodCode"] = line.S("prodCode") ?? product?.S("code");
            detail["weight"] = weight;
            details.Add(detail);
        }

        var isReturn = src.S("typeCode") == "6" && dest.S("typeCode") != "6";
        var user = ctx.CurrentUser();
        var now = DateTime.Now;
        var bill = Db.Obj(("id", id), ("billNo", existing?.S("billNo") ?? $"YK{now:yyyyMMdd}{id % 100000:D5}"),
            ("companyId", src.L("companyId")), ("distributorId", src.L("distributorId")), ("distributorName", src.S("distributorName")),
            ("distributorContractId", src.L("distributorContractId")), ("doBillDate", DateTime.TryParse(body.S("doBillDate"), out var date) ? date.ToString("yyyy-MM-ddTHH:mm:ss") : Db.Now()),
            ("srcWareHouseId", src.L("id")), ("srcWareHouseName", src.S("name")), ("srcWareHouseTypeCode", src.S("typeCode")),
            ("destWareHouseId", dest.L("id")), ("destWareHouseName", dest.S("name")), ("destWareHouseTypeCode", dest.S("typeCode")),
            ("moveTypeSubId", isReturn ? 2 : 1), ("moveTypeSubName", isReturn ? "车销还货" : "车销移库"), ("billTypeSubName", isReturn ? "还货" : "移库"),
            ("billStatus", 3), ("billStatusName", "审核"), ("remark", body.S("remark")),
            ("totalWeight", (double)totalWeight), ("totalMinUnitQty", (double)totalMin), ("totalBaseUnitQty", (double)totalBase),
            ("createTime", existing?.S("createTime") ?? Db.Now()), ("createUserId", user.L("id")), ("createUserName", user.S("name")),
            ("modifyTime", Db.Now()), ("modifyUserId", user.L("id")), ("modifyUserName", user.S("name")), ("icStockDetls", details));
        if (existing != null) Db.Table("StockTransfer").Remove(existing);
        Db.Table("StockTransfer").Add(bill);
        Lock(bill, 1);
        return Db.Json(id);
    }

    /// <summary>Locks (sign 1) or gives back (sign -1) the usable stock a transfer moves out of its
    /// source warehouse, lot by lot.</summary>
    static void Lock(JsonObject bill, int sign)
    {
        var balances = Db.Table("StockBalance").Rows().Where(s => s.L("warehouseId") == bill.L("srcWareHouseId")).ToList();
        foreach (var line in (bill["icStockDetls"] as JsonArray ?? new JsonArray()).OfType<JsonObject>())
        {
            var min = Dec(line, "minUnitQty");
            foreach (var lot in balances.Where(s => s.L("prodId") == line.L("prodId")))
            {
                var take = sign > 0 ? Math.Min(min, Dec(lot, "usableQty")) : Math.Min(min, Dec(lot, "realityQty") - Dec(lot, "usableQty"));
                if (take <= 0) continue;
                lot["usableQty"] = Dec(lot, "usableQty") - sign * take;
                min -= take;
                if (min <= 0) break;
            }
        }
    }
}
