// Stand-in for the app's REST server: the stock, stock transfers, activities, activity checks, coupons and offers of jobs 8 and 9.
using System.Globalization;
using System.Security.Cryptography;
using System.Text.Json.Nodes;
using SkiaSharp;
using ZXing;
using ZXing.Common;

namespace ApiServer;

public static class ProductEndpoints
{
    /// <summary>Where the image upload (VisitEndpoints) keeps the uploaded pictures.</summary>
    static string _uploads;

    public static void Map(WebApplication app)
    {
        var folder = app.Configuration["Uploads"] ?? "uploads";
        _uploads = Path.IsPathRooted(folder) ? folder : Path.Combine(AppContext.BaseDirectory, folder);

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
                ("batchItems", Db.Arr(g.GroupBy(r => r.S("lotNo")).Select(lot => Db.Obj(("batch", lot.Key),
                    ("availableRealityQty", (double)lot.Sum(r => Dec(r, "usableQty"))), ("availableBaseUnitRealityQty", (double)lot.Sum(r => Dec(r, "usableQty") / Factor(r))),
                    ("unitName", lot.First().S("minUnitName")), ("validityPeriod", lot.First().S("validityPeriod")), ("shipperCode", lot.First().S("shipperCode")))))))).ToList());
        });

        // IInventoryApi: stock transfers (kept in the StockTransfer table with their lines)
        app.MapPost("/mobile/api/inventory/movestock/search/date", async (HttpRequest req) =>
            Db.ListOf(Transfers(await Db.BodyAsync(req)).GroupBy(t => Day(t, "doBillDate")).OrderByDescending(g => g.Key)
                .Select(g => Db.Obj(("doBillDate", g.Key.ToString("yyyy-MM-ddT00:00:00")), ("totalWeight", (double)g.Sum(t => Dec(t, "totalWeight"))), ("count", g.Count())))));
        app.MapPost("/mobile/api/inventory/movestock/search/list", async (HttpRequest req) =>
            Db.Paged(Db.Page(Transfers(await Db.BodyAsync(req)).OrderByDescending(t => t.S("createTime")).ToList(), req)));
        // IInventoryApi.GetStockTransferAsync: the transfer, each line with the units of its product
        app.MapGet("/mobile/api/inventory/movestock/{id:long}", (long id) =>
        {
            if (Row("StockTransfer", id) is not { } bill) return Db.Error(404, "NotFound", "移库单不存在");
            var answer = bill.Clone();
            foreach (var line in (answer["icStockDetls"] as JsonArray ?? new JsonArray()).OfType<JsonObject>())
                line["units"] = Units(Row("Product", line.L("prodId")));
            return Db.Json(answer);
        });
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

        MapActivities(app);
        MapCoupons(app);
        MapOffers(app);
    }

    static void MapActivities(WebApplication app)
    {
        // IBaseDataApi.LookupDistributorContractAsync: the distributors' contracts of an org (by name, ids) -> List<BaseLookUpDto>
        app.MapPost("/mobile/api/basedata/distributorcontract/lookup", async (HttpRequest req) =>
            Db.ListOf(Db.Page(Db.Where(Db.Table("DistributorContract").Rows(), await Db.BodyAsync(req)), req).Items));
        // IBaseDataApi.LookupProdLineAsync: the product lines the activities are for -> List<BaseLookUpDto>
        app.MapPost("/mobile/api/mobile/kmisactivity/prodline/lookup", () =>
            Db.ListOf(Db.Table("ActivityDetail").Rows().GroupBy(a => a.L("prodLineId")).OrderBy(g => g.Key)
                .Select(g => Db.Obj(("id", g.Key), ("name", g.First().S("prodLineName")), ("code", "PL" + g.Key)))));
        // ISfaApi.SearchActivityAsync: the activities of the user's company at the shops, filtered -> PagedResultDto<CustActivityItemDto>
        app.MapPost("/mobile/api/mobile/kmisactivity/v2/search", (Delegate)(async (HttpContext ctx) =>
            Db.Paged(Db.Page(Activities(await Db.BodyAsync(ctx.Request)).Where(a => a.L("companyId") == ctx.CurrentUser().L("companyId")).Select(ShopActivity).ToList(), ctx.Request))));
        // ISfaApi.GetCustActivityAsync: a shop's activities under way, not started or ended -> List<CustActivityItemDto>
        app.MapPost("/mobile/api/mobile/kmisactivity/v2/list/{custId:long}", (long custId, HttpRequest req) =>
        {
            var today = DateTime.Today;
            var status = req.Q("activityStatus");
            return Db.ListOf(Db.Table("ActivityDetail").Rows().Where(a => a.L("custId") == custId)
                .Where(a => status switch
                {
                    "1" or "NotStart" => Day(a, "beginDate") > today,
                    "3" or "End" => Day(a, "endDate") < today,
                    _ => Day(a, "beginDate") <= today && Day(a, "endDate") >= today,
                }).Select(ShopActivity));
        });
        // ISfaApi.GetActivityDetailAsync: ?billTypeId= -> RennorixActivityDetailDto
        app.MapGet("/mobile/api/mobile/kmisactivity/{id:long}", (long id, HttpRequest req) =>
        {
            var activity = Db.Table("ActivityDetail").Rows().FirstOrDefault(a => a.L("activityId") == id &&
                (!long.TryParse(req.Q("billTypeId"), out var bill) || bill == 0 || a.L("billTypeId") == bill));
            if (activity == null) return Db.Error(404, "ActivityNotFound", "活动不存在");
            var detail = activity.Clone();
            detail["id"] = id;
            return Db.Json(detail);
        });

        // ISfaApi.GetActivityCheckListAsync: the checks of an activity at a shop, newest first, with their photos -> List<ActivityCheckDto>
        app.MapPost("/mobile/api/mobile/activitycheck/list", async (HttpRequest req) =>
        {
            var q = await Db.BodyAsync(req);
            var shop = q.L("shopID") > 0 ? q.L("shopID") : q.L("standardShopID");
            var checks = Db.Table("ActivityCheck").Rows()
                .Where(c => q.L("tableBillID") == 0 || c.L("tableBillID") == q.L("tableBillID"))
                .Where(c => q.L("billTypeID") == 0 || c.L("billTypeID") == q.L("billTypeID"))
                .Where(c => shop == 0 || c.L("shopID") == shop || c.L("standardShopID") == shop)
                .Where(c => q.L("checkType") == 0 || c.L("checkType") == q.L("checkType"))
                .OrderByDescending(c => c.S("checkTime")).ToList();
            return Db.ListOf(Db.Page(checks, req).Items.Select(c =>
            {
                var check = c.Clone();
                check["checkTypeName"] ??= c.L("checkType") switch { 2 => "照片检查", 3 => "KMIS检查", 4 => "拜访检查", _ => "活动检查" };
                check["photos"] = Db.Arr(Photos(c.L("id")).Select(p => (JsonNode)Db.Obj(("photoKey", p.S("photoKey")), ("photoUrl", p.S("photoUrl")), ("type", p.L("type")))));
                return check;
            }));
        });
        // ISfaApi.CreateActivityCheckAsync: one check of an activity (its status, remark and
        // uploaded photos) -> true; the photos go to recognition.
        app.MapPost("/mobile/api/mobile/activitycheck", (Delegate)(async (HttpContext ctx) =>
        {
            var body = await Db.BodyAsync(ctx.Request);
            var activity = Db.Table("ActivityDetail").Rows().FirstOrDefault(a => a.L("activityId") == body.L("tableBillID"));
            if (activity == null) return Db.Error(400, "ActivityNotFound", "活动不存在");
            if (body.L("checkStatus") is < 1 or > 3) return Db.Error(400, "ValidationError", "请选择执行情况");
            if (body.L("checkStatus") != 1 && string.IsNullOrWhiteSpace(body.S("checkRemark"))) return Db.Error(400, "ValidationError", "请填写反馈");
            var user = ctx.CurrentUser();
            var check = new JsonObject(Db.NodeOptions);
            foreach (var (key, value) in body)
                if (value is JsonValue) check[key] = value.DeepClone();
            var id = Db.NextId();
            var photos = (body["photos"] as JsonArray ?? new JsonArray()).OfType<JsonObject>().Where(p => !string.IsNullOrEmpty(p.S("photoKey"))).ToList();
            check["id"] = id;
            check["shopID"] = body.L("shopID") > 0 ? body.L("shopID") : activity.L("custId");
            check["shopName"] = body.S("shopName") ?? activity.S("custName");
            check["shopCode"] = body.S("shopCode") ?? activity.S("custCode");
            check["billTypeID"] = activity.L("billTypeId");
            check["companyId"] = activity.L("companyId");
            check["distributorId"] = activity.L("distributorId");
            check["distributorContractId"] = activity.L("distributorContractId");
            check["branchId"] = activity.L("branchId");
            check["userID"] = user.L("id");
            check["userName"] = user.S("name");
            check["userAccount"] = user.S("userName");
            check["userTypeName"] = "业务员";
            check["spItemTypeName"] = activity.S("spItemTypeName");
            check["aiStatus"] = photos.Count > 0 ? 1 : 0;
            check["isValid"] = true;
            check["createTime"] = Db.Now();
            check["modifyTime"] = Db.Now();
            Db.Table("ActivityCheck").Add(check);
            foreach (var photo in photos)
                Db.Table("ActivityCheckPhoto").Add(Db.Obj(("id", Db.NextId()), ("activityCheckId", id), ("photoKey", photo.S("photoKey")),
                    ("photoUrl", photo.S("photoUrl") ?? AppEndpoints.BaseUrl(ctx.Request) + "/files/images/" + photo.S("photoKey")), ("type", photo.L("type")),
                    ("isValid", true), ("createTime", Db.Now()), ("modifyTime", Db.Now())));
            return Db.Json(true);
        }));
        // ISfaApi.GetActivityCheckRecognizeResultAsync -> ActivityCheckAiResultDto
        app.MapGet("/mobile/api/mobile/activitycheck/ai/result/{checkid:long}", (long checkid) =>
            Row("ActivityCheck", checkid) is { } check ? Db.Json(Recognize(check)) : Db.Error(404, "CheckNotFound", "检查记录不存在"));
    }

    /// <summary>The activities at the shops that match the list's query: orgs, distributor
    /// contracts, product line, shop visit, a date range the activity overlaps, shop name or code,
    /// and the status of the shop's last check (no check counts as not executed).</summary>
    static IEnumerable<JsonObject> Activities(JsonObject q)
    {
        var orgs = (q["orgIds"] as JsonArray)?.Select(Db.Str).ToHashSet() ?? new HashSet<string>();
        var contracts = (q["distributorContractIds"] as JsonArray)?.Select(Db.Str).ToHashSet() ?? new HashSet<string>();
        DateTime? begin = DateTime.TryParse(q.S("beginDate"), out var b) ? b.Date : null;
        DateTime? end = DateTime.TryParse(q.S("endDate"), out var e) ? e.Date : null;
        var word = q.S("custNameOrCode")?.Trim();
        var status = q.L("activityCheckStatus");
        return Db.Table("ActivityDetail").Rows()
            .Where(a => orgs.Count == 0 || orgs.Contains(a.S("orgId")))
            .Where(a => contracts.Count == 0 || contracts.Contains(a.S("distributorContractId")))
            .Where(a => q.L("prodLineId") == 0 || a.L("prodLineId") == q.L("prodLineId"))
            .Where(a => q["isToStore"] == null || a.B("isToStore") == q.B("isToStore"))
            .Where(a => begin == null || Day(a, "endDate") >= begin)
            .Where(a => end == null || Day(a, "beginDate") <= end)
            .Where(a => string.IsNullOrEmpty(word) || a.S("custName")?.Contains(word) == true || a.S("custCode")?.Contains(word, StringComparison.OrdinalIgnoreCase) == true)
            .Where(a => status == 0 || (Checks(a).FirstOrDefault()?.L("checkStatus") ?? 2) == status);
    }

    /// <summary>The checks of an activity at its shop, newest first.</summary>
    static IEnumerable<JsonObject> Checks(JsonObject activity) => Db.Table("ActivityCheck").Rows()
        .Where(c => c.L("tableBillID") == activity.L("activityId") && (c.L("shopID") == activity.L("custId") || c.L("standardShopID") == activity.L("custId")))
        .OrderByDescending(c => c.S("checkTime"));

    static IEnumerable<JsonObject> Photos(long checkId) => Db.Table("ActivityCheckPhoto").Rows().Where(p => p.L("activityCheckId") == checkId);

    /// <summary>An activity as a shop's activity (CustActivityItemDto): the shop as id, name and
    /// type, its checks counted (all, and those that reached the standard).</summary>
    static JsonObject ShopActivity(JsonObject activity)
    {
        var item = activity.Clone();
        var checks = Checks(activity).ToList();
        item["id"] = activity.L("custId");
        item["name"] = activity.S("custName");
        item["type"] = activity.L("custType") == 0 ? 1 : activity.L("custType");
        item["activityCheckCount"] = checks.Count;
        item["checkCount"] = checks.Count(c => c.L("checkStatus") == 1);
        return item;
    }

    // ---- photo recognition -----------------------------------------------------------------

    /// <summary>
    /// Recognizes a check's photos (a stand-in for the recognition service): each uploaded picture
    /// is decoded and the bar codes on it are read; a code of a seeded product (bar code, minimum
    /// or aux unit code) is that product, boxed where it was found and put on the shelf layer of
    /// its height (four layers). A picture already sent with another check is flagged as the same
    /// photo. The check passes when a product of the activity's product line is on its photos,
    /// fails when only other products are, and finds nothing when no product is recognized.
    /// </summary>
    static JsonObject Recognize(JsonObject check)
    {
        var activity = Db.Table("ActivityDetail").Rows().FirstOrDefault(a => a.L("activityId") == check.L("tableBillID"));
        var products = Db.Table("Product").Rows().ToList();
        var photoList = new JsonArray();
        var linesFound = new List<long>();
        foreach (var photo in Photos(check.L("id")))
        {
            var path = Path.Combine(_uploads, Path.GetFileName(photo.S("photoKey") ?? ""));
            var found = new JsonArray();
            var samePhotos = new List<string>();
            if (File.Exists(path))
            {
                var hash = Convert.ToHexString(SHA256.HashData(File.ReadAllBytes(path)));
                samePhotos = Db.Table("ActivityCheckPhoto").Rows()
                    .Where(p => p.L("activityCheckId") != check.L("id") && p.S("photoKey") != photo.S("photoKey"))
                    .Where(p => File.Exists(Path.Combine(_uploads, Path.GetFileName(p.S("photoKey") ?? ""))) &&
                                Convert.ToHexString(SHA256.HashData(File.ReadAllBytes(Path.Combine(_uploads, Path.GetFileName(p.S("photoKey")))))) == hash)
                    .Select(p => p.S("photoUrl")).ToList();
                foreach (var (code, x1, y1, x2, y2, height) in ReadCodes(path))
                {
                    var product = products.FirstOrDefault(p => new[] { "barCode", "minBarCode", "auxBarCode" }.Any(f => p.S(f) == code));
                    if (product == null) continue;
                    linesFound.Add(product.L("prodLineId"));
                    var ofActivity = activity != null && product.L("prodLineId") == activity.L("prodLineId");
                    found.Add(Db.Obj(("layer", Math.Clamp(1 + (y1 + y2) / 2 * 4 / Math.Max(height, 1), 1, 4)), ("layerNum", 1),
                        ("productCode", product.S("code")), ("productName", product.S("name")), ("productPhotoUrl", product.S("photoPath")),
                        ("itemGroupName", activity?.S("itemGroupName")), ("itemGroupPassStatus", ofActivity ? 1 : 2),
                        ("itemGroupNoPassReason", ofActivity ? null : "非活动产品线"), ("x1", x1), ("y1", y1), ("x2", x2), ("y2", y2)));
                }
            }
            // The facings of a product on a layer: the codes of it read there.
            foreach (var item in found.OfType<JsonObject>())
                item["layerNum"] = found.OfType<JsonObject>().Count(o => o.S("productCode") == item.S("productCode") && o.L("layer") == item.L("layer"));
            var recognized = found.Count > 0;
            photoList.Add(Db.Obj(("showTypeName", activity?.S("spItemTypeName")), ("showTypePassStatus", recognized ? 1 : 2),
                ("showTypeNoPassReason", recognized ? null : "未识别到产品"), ("pileShowNoPassReason", recognized ? null : "未识别到产品"),
                ("showLayoutNoPassReason", recognized ? null : "未识别到产品"), ("area", recognized ? activity?["showArea"]?.DeepClone() : 0),
                ("photoKey", photo.S("photoKey")), ("photoUrl", photo.S("photoUrl")), ("isSimilarPhoto", false), ("similarPhotoStatus", 0),
                ("isSamePhoto", samePhotos.Count > 0), ("samePhotoList", Db.Arr(samePhotos.Select(u => (JsonNode)JsonValue.Create(u)))),
                ("remakePhotoStatus", 0), ("productList", found)));
        }

        var status = linesFound.Count == 0 ? 2 : activity != null && linesFound.Contains(activity.L("prodLineId")) ? 1 : 3;
        var customer = Row("Customer", check.L("shopID"));
        return Db.Obj(("checkId", check.L("id")), ("channelTypeId", customer?.L("custChannelTypeId") ?? 0), ("rootInvestTypeId", activity?.L("rootInvestTypeId") ?? 0),
            ("aiExecStatus", photoList.Count == 0 ? 0 : status), ("aiExecStatusDesc", photoList.Count == 0 ? "未上传照片" : status switch { 1 => "识别通过", 2 => "未识别到产品", _ => "识别未通过" }),
            ("isShowMatchResult", true), ("isShowBannerResult", true), ("showTypeId", activity?.L("spItemTypeId") ?? 0), ("showTypeName", activity?.S("spItemTypeName")),
            ("showTypePassStatus", status == 1 ? 1 : 2), ("showTypeNoPassReason", status == 1 ? null : "未识别到活动产品"),
            ("showArea", activity?["showArea"]?.DeepClone()), ("pileShowArea", status == 1 ? activity?["showArea"]?.DeepClone() : 0),
            ("pileShowAreaPercent", status == 1 ? 100 : 0), ("pileShowPassStatus", status == 1 ? 1 : 2), ("showLayoutPassStatus", status == 1 ? 1 : 2),
            ("itemGroupName", activity?.S("itemGroupName")), ("itemGroupPassStatus", status == 1 ? 1 : 2),
            ("userName", check.S("userName")), ("userAccount", check.S("userAccount")), ("checkTime", check.S("checkTime")),
            ("shopName", check.S("shopName")), ("shopCode", check.S("shopCode")), ("standardShopCode", check.S("standardShopCode") ?? check.S("shopCode")),
            ("shopAddress", customer?.S("address")), ("photoList", photoList));
    }

    /// <summary>The bar codes on a picture, with the box each was read in and the picture's height.</summary>
    static List<(string Code, int X1, int Y1, int X2, int Y2, int Height)> ReadCodes(string path)
    {
        var codes = new List<(string, int, int, int, int, int)>();
        using var decoded = SKBitmap.Decode(path);
        if (decoded == null) return codes;
        using var bitmap = decoded.ColorType == SKColorType.Bgra8888 ? decoded.Copy() : decoded.Copy(SKColorType.Bgra8888);
        var pixels = new byte[bitmap.Width * bitmap.Height * 4];
        for (var y = 0; y < bitmap.Height; y++)
            System.Runtime.InteropServices.Marshal.Copy(bitmap.GetPixels() + y * bitmap.RowBytes, pixels, y * bitmap.Width * 4, bitmap.Width * 4);
        var reader = new BarcodeReaderGeneric
        {
            Options = new DecodingOptions
            {
                TryHarder = true,
                PossibleFormats = new[] { BarcodeFormat.EAN_13, BarcodeFormat.EAN_8, BarcodeFormat.UPC_A, BarcodeFormat.CODE_128, BarcodeFormat.ITF },
            },
        };
        foreach (var result in reader.DecodeMultiple(new RGBLuminanceSource(pixels, bitmap.Width, bitmap.Height, RGBLuminanceSource.BitmapFormat.BGRA32)) ?? Array.Empty<Result>())
        {
            var xs = result.ResultPoints.Select(p => (int)p.X).DefaultIfEmpty(0).ToList();
            var ys = result.ResultPoints.Select(p => (int)p.Y).DefaultIfEmpty(0).ToList();
            // A 1-D code is read along a line: its box is given the code's height as a third of its width.
            var pad = Math.Max(8, (xs.Max() - xs.Min()) / 6);
            codes.Add((result.Text, xs.Min(), Math.Max(0, ys.Min() - pad), xs.Max(), Math.Min(bitmap.Height, ys.Max() + pad), bitmap.Height));
        }
        return codes;
    }

    // ---- coupons ---------------------------------------------------------------------------

    static void MapCoupons(WebApplication app)
    {
        // IPromotionApi.SearchCouponAsync: the coupons (status, issue type, ids) with the sales
        // rep's and the customer's figures -> PagedResultDto<CouponItemDto>
        app.MapPost("/mobile/api/shop/coupon/employee/search", (Delegate)(async (HttpContext ctx) =>
        {
            var q = await Db.BodyAsync(ctx.Request);
            return Db.Paged(Db.Page(Coupons(q).Select(c => CouponItem(c, ctx.CurrentUser().L("id"), q.L("customerId"))).ToList(), ctx.Request));
        }));
        // IPromotionApi.GetCouponCountAsync -> int
        app.MapPost("/mobile/api/shop/coupon/employee/count", async (HttpRequest req) => Db.Json((long)Coupons(await Db.BodyAsync(req)).Count()));
        // IPromotionApi.IssueCouponAsync: a coupon to shops, as sheets (Normal) or an amount
        // (Share) -> one CouponIssueResultDto a shop
        app.MapPost("/mobile/api/shop/coupon/receive/employee", (Delegate)(async (HttpContext ctx) => IssueCoupon(await Db.BodyAsync(ctx.Request), ctx.CurrentUser())));
        // IPromotionApi.GetCouponMatchedCustomerAsync: the shops a coupon can go to (name or code) -> PagedResultDto<CouponCustomerItemDto>
        app.MapPost("/mobile/api/basedata/customers/shop/normal/search", async (HttpRequest req) =>
        {
            var q = await Db.BodyAsync(req);
            var coupon = Row("Coupon", q.L("couponId"));
            var shops = CouponCustomers(q).Where(c => coupon == null || c.L("distributorId") == coupon.L("distributorId"));
            return Db.Paged(Db.Page(shops.Select(CouponCustomer).ToList(), req));
        });
        // IPromotionApi.GetCouponRecipientAsync: the shops that received a coupon, with their figures -> PagedResultDto<CouponRecipientInfoDto>
        app.MapPost("/mobile/api/basedata/customers/shop/coupon/search", async (HttpRequest req) =>
        {
            var q = await Db.BodyAsync(req);
            var received = Db.Table("CouponReceive").Rows().Where(r => r.L("couponId") == q.L("couponId")).Select(r => r.L("customerId")).ToHashSet();
            return Db.Paged(Db.Page(CouponCustomers(q).Where(c => received.Contains(c.L("id")))
                .Select(c => Db.Obj(("customer", CouponCustomer(c)), ("couponStatistics", CouponFigures(q.L("couponId"), r => r.L("customerId") == c.L("id"), "customerId", c.L("id")))))
                .ToList(), req));
        });
    }

    /// <summary>A coupon's status by its receiving period: not started, in progress or over.</summary>
    static int CouponStatus(JsonObject coupon)
    {
        var now = DateTime.Now;
        if (DateTime.TryParse(coupon.S("receiveBeginTime"), out var begin) && now < begin) return 1;
        if (DateTime.TryParse(coupon.S("receiveEndTime"), out var end) && now > end.AddDays(1)) return 3;
        return 2;
    }

    static IEnumerable<JsonObject> Coupons(JsonObject q)
    {
        var ids = (q["couponIds"] as JsonArray)?.Select(Db.Str).ToHashSet() ?? new HashSet<string>();
        return Db.Table("Coupon").Rows()
            .Where(c => q.L("status") == 0 || CouponStatus(c) == q.L("status"))
            .Where(c => q["receiveType"] == null || c.L("receiveType") == q.L("receiveType"))
            .Where(c => ids.Count == 0 || ids.Contains(c.S("id")))
            .Where(c => q.L("distributorId") == 0 || c.L("distributorId") == q.L("distributorId"));
    }

    /// <summary>The sheets and amount received (and used) of a coupon, over the receipts chosen.</summary>
    static JsonObject CouponFigures(long couponId, Func<JsonObject, bool> which, string key, long id)
    {
        var rows = Db.Table("CouponReceive").Rows().Where(r => r.L("couponId") == couponId).Where(which).ToList();
        return Db.Obj((key, id), ("couponId", couponId), ("reveiveCount", rows.Sum(r => r.L("count"))),
            ("receiveSumAmount", (double)rows.Sum(r => Dec(r, "amount"))), ("usedCount", rows.Sum(r => r.L("usedCount"))),
            ("usedSumAmount", (double)rows.Sum(r => Dec(r, "usedAmount"))));
    }

    static JsonObject CouponItem(JsonObject coupon, long senderId, long customerId)
    {
        var item = coupon.Clone();
        item["status"] = CouponStatus(coupon);
        item["receivedCount"] = Db.Table("CouponReceive").Rows().Where(r => r.L("couponId") == coupon.L("id")).Sum(r => r.L("count"));
        item["senderStatistics"] = CouponFigures(coupon.L("id"), r => r.L("senderId") == senderId, "senderId", senderId);
        if (customerId > 0) item["customerStatistics"] = CouponFigures(coupon.L("id"), r => r.L("customerId") == customerId, "customerId", customerId);
        return item;
    }

    static IEnumerable<JsonObject> CouponCustomers(JsonObject q)
    {
        var word = q.S("codeOrName")?.Trim();
        return Db.Table("Customer").Rows().Where(c => c.B("isShop") || !q.B("isShop"))
            .Where(c => string.IsNullOrEmpty(word) || c.S("name")?.Contains(word) == true || c.S("code")?.Contains(word, StringComparison.OrdinalIgnoreCase) == true);
    }

    static JsonObject CouponCustomer(JsonObject customer)
    {
        var item = customer.Clone();
        item["custAddr"] = customer.S("address");
        item["contactTel"] = customer.S("telePhone");
        item["custContactor"] = customer.S("contactor");
        item["compBranchId"] = customer.L("branchId");
        return item;
    }

    /// <summary>
    /// Issues a coupon in progress to shops: a Normal coupon as sheets (at most its limit a shop,
    /// counting what the shop already has, and within the sales rep's sheets left), a Share coupon
    /// as an amount (at most its limit a shop, within the coupon's amount left).
    /// </summary>
    static IResult IssueCoupon(JsonObject body, JsonObject user)
    {
        var coupon = Row("Coupon", body.L("couponId"));
        if (coupon == null) return Db.Error(400, "CouponNotFound", "代金券不存在");
        if (CouponStatus(coupon) != 2) return Db.Error(400, "CouponNotInProgress", "代金券不在发放期内");
        var customers = (body["customerIds"] as JsonArray)?.Select(x => long.Parse(Db.Str(x))).ToList() ?? new List<long>();
        if (body.L("customerId") > 0) customers.Add(body.L("customerId"));
        customers = customers.Distinct().ToList();
        if (customers.Count == 0 || customers.Any(id => Row("Customer", id) == null)) return Db.Error(400, "CustomerRequired", "请选择发券门店");
        var receipts = Db.Table("CouponReceive").Rows().Where(r => r.L("couponId") == coupon.L("id")).ToList();
        var share = coupon.L("receiveType") == 2;
        var count = share ? 0 : (int)body.L("count");
        var amount = share ? Dec(body, "amount") : 0;
        if (share)
        {
            if (amount <= 0) return Db.Error(400, "AmountRequired", "请输入发券金额");
            var limit = Dec(coupon, "singleMaxReceiveAmount");
            if (customers.Any(id => limit > 0 && receipts.Where(r => r.L("customerId") == id).Sum(r => Dec(r, "amount")) + amount > limit))
                return Db.Error(400, "OverLimit", $"每个门店的发券金额不能超过¥{limit:F2}");
            if (receipts.Sum(r => Dec(r, "amount")) + amount * customers.Count > Dec(coupon, "amount"))
                return Db.Error(400, "OverAmount", "代金券剩余金额不足");
        }
        else
        {
            if (count <= 0) return Db.Error(400, "CountRequired", "请输入发券张数");
            var limit = coupon.L("maxReceiveQuantity");
            if (customers.Any(id => limit > 0 && receipts.Where(r => r.L("customerId") == id).Sum(r => r.L("count")) + count > limit))
                return Db.Error(400, "OverLimit", $"每个门店最多可领{limit}张");
            if (receipts.Where(r => r.L("senderId") == user.L("id")).Sum(r => r.L("count")) + count * customers.Count > coupon.L("senderTotalCount"))
                return Db.Error(400, "OverCount", "您的可发张数不足");
        }
        var results = new List<JsonObject>();
        foreach (var id in customers)
        {
            Db.Table("CouponReceive").Add(Db.Obj(("id", Db.NextId()), ("couponId", coupon.L("id")), ("customerId", id), ("senderId", user.L("id")),
                ("count", share ? 1 : count), ("amount", (double)(share ? amount : count * Dec(coupon, "amount"))), ("usedCount", 0), ("usedAmount", 0),
                ("receiveTime", Db.Now())));
            results.Add(Db.Obj(("customerId", id), ("couponId", coupon.L("id")), ("count", share ? 1 : count), ("amount", (double)amount)));
        }
        return Db.ListOf(results);
    }

    // ---- special prices, full gift and time-limited offers -------------------------------------

    static void MapOffers(WebApplication app)
    {
        // IPromotionApi.GetSpecialAcivityAsync: the special-price activities under way -> List<SpecialActivityDto>
        app.MapPost("/mobile/api/shop/secondpage/special", async (HttpRequest req) =>
            Db.ListOf(PageOf(Offers("special").Where(Running), await Db.BodyAsync(req), "pageNumber").Select(o => Db.Obj(("id", o.L("id")), ("name", o.S("name"))))));
        app.MapPost("/mobile/api/shop/secondpage/special/products", async (HttpRequest req) => OfferProducts(await Db.BodyAsync(req), "special"));
        // IPromotionApi.GetPromotionFullGiftTimesAndRulesProductAsync: the full-gift activities
        // under way with their rules (threshold and gifts) -> List<TimesAndRulesItemDto>
        app.MapPost("/mobile/api/shop/secondpage/gift", (Delegate)(async (HttpContext ctx) =>
            Db.ListOf(PageOf(Offers("gift").Where(Running), await Db.BodyAsync(ctx.Request), "pageNumber").Select(o => TimesAndRules(o, Day(o, "startTime"), DateTime.Parse(o.S("endTime")), ctx.CurrentUser())))));
        app.MapPost("/mobile/api/shop/secondpage/gift/products", async (HttpRequest req) => OfferProducts(await Db.BodyAsync(req), "gift"));
        // IPromotionApi.GetPromotionMiaoshaTimesListAsync: today's rounds of the time-limited
        // offers, under way (Status 2) or still to start (Status 1) -> List<TimesAndRulesItemDto>
        app.MapPost("/mobile/api/shop/secondpage/miaosha", (Delegate)(async (HttpContext ctx) =>
        {
            var q = await Db.BodyAsync(ctx.Request);
            return Db.ListOf(Rounds(q.L("status")).Select(r => TimesAndRules(r.Offer, r.Start, r.End, ctx.CurrentUser())));
        }));
        app.MapPost("/mobile/api/shop/secondpage/miaosha/products", async (HttpRequest req) =>
        {
            var q = await Db.BodyAsync(req);
            if (q.L("promotionId") == 0) q["promotionId"] = Rounds(q.L("status")).Select(r => r.Offer.L("id")).FirstOrDefault();
            return OfferProducts(q, "miaosha");
        });
    }

    static IEnumerable<JsonObject> Offers(string type) => Db.Table("ShopPromotion").Rows().Where(o => o.S("type") == type);

    static bool Running(JsonObject offer) =>
        DateTime.TryParse(offer.S("startTime"), out var start) && DateTime.TryParse(offer.S("endTime"), out var end) && DateTime.Now >= start && DateTime.Now <= end;

    static IEnumerable<JsonObject> PageOf(IEnumerable<JsonObject> rows, JsonObject q, string pageField)
    {
        var size = q.L("pageSize") > 0 ? (int)q.L("pageSize") : 10;
        var page = q.L(pageField) > 0 ? (int)q.L(pageField) : 1;
        return rows.Skip((page - 1) * size).Take(size);
    }

    /// <summary>Today's rounds of the time-limited offers (daily from their start to their end
    /// time of day): under way now (status 2) or starting later today (status 1).</summary>
    static List<(JsonObject Offer, DateTime Start, DateTime End)> Rounds(long status)
    {
        var now = DateTime.Now;
        return Offers("miaosha").Select(o => (Offer: o, Start: now.Date + TimeSpan.Parse(o.S("startTime")), End: now.Date + TimeSpan.Parse(o.S("endTime"))))
            .Where(r => status == 1 ? r.Start > now : r.Start <= now && r.End >= now)
            .OrderBy(r => r.Start).ToList();
    }

    /// <summary>The offer's products (seed: productId, price, totalCount, userLimitCount).</summary>
    static IEnumerable<JsonObject> OfferLines(JsonObject offer) => (offer["products"] as JsonArray ?? new JsonArray()).OfType<JsonObject>();

    /// <summary>
    /// An offer's time window with its rules (the rule's total limit is what the offer's products
    /// may sell together; each gift's quantity in its base unit) and the price sets it applies to:
    /// those of the user's distributor that price one of its products.
    /// </summary>
    static JsonObject TimesAndRules(JsonObject offer, DateTime start, DateTime end, JsonObject user) =>
        Db.Obj(("id", offer.L("id")), ("name", offer.S("name")), ("startTime", start.ToString("yyyy-MM-ddTHH:mm:ss")), ("endTime", end.ToString("yyyy-MM-ddTHH:mm:ss")),
            ("ruleType", offer.L("ruleType") == 0 ? 1 : offer.L("ruleType")),
            ("priceSets", Db.Arr(Db.Table("PriceSet").Rows().Where(p => p.L("distributorId") == user.L("orgDistributorId"))
                .Where(p => Db.Table("PriceSetDetail").Rows().Any(d => d.L("priceSetId") == p.L("id") && OfferLines(offer).Any(l => l.L("productId") == d.L("prodId"))))
                .Select(p => (JsonNode)Db.Obj(("id", p.L("id")), ("promotionId", offer.L("id")), ("priceSetId", p.L("id")), ("priceSetName", p.S("name")), ("isValid", true))))),
            ("rules", Db.Arr((offer["rules"] as JsonArray ?? new JsonArray()).OfType<JsonObject>().Select(rule =>
            {
                var r = rule.Clone();
                r["promotionId"] = offer.L("id");
                r["isValid"] = true;
                r["totalCount"] = OfferLines(offer).Sum(l => l.L("totalCount"));
                r["gifts"] = Db.Arr((rule["gifts"] as JsonArray ?? new JsonArray()).OfType<JsonObject>().Select(g =>
                {
                    var product = Row("Product", g.L("productId"));
                    var gift = g.Clone();
                    gift["promotionRuleId"] = rule.L("id");
                    gift["shopProductId"] = g.L("productId");
                    gift["productName"] = product?.S("name");
                    gift["sapCode"] = product?.S("sapCode");
                    gift["shopProductUnitId"] = product?.L("baseUnitId") ?? 0;
                    gift["unitName"] = product?.S("baseUnit");
                    gift["giftQty"] = g.L("count");
                    gift["isValid"] = true;
                    return (JsonNode)gift;
                }));
                return (JsonNode)r;
            }))));

    /// <summary>
    /// The products of an offer (SpecialQueryDto / TimeLimitSecondsKillQueryDto: PromotionId,
    /// PageNum, PageSize) as shop products: each unit of the product priced from the standard
    /// price set (a base unit price, times the base units in the unit), the offer's price in
    /// place of it where the offer sets one, with the offer's total, per-shop limit and what is
    /// left of the total after the orders billed since the offer (or today's round) started, and
    /// the product's stock.
    /// </summary>
    static IResult OfferProducts(JsonObject q, string type)
    {
        var offer = Offers(type).FirstOrDefault(o => o.L("id") == q.L("promotionId")) ?? (q.L("promotionId") == 0 ? Offers(type).FirstOrDefault(Running) : null);
        if (offer == null) return Db.ListOf(Enumerable.Empty<JsonObject>());
        var items = new List<JsonObject>();
        foreach (var line in OfferLines(offer))
        {
            if (Row("Product", line.L("productId")) is not { } product) continue;
            var left = Math.Max(0, line.L("totalCount") - Ordered(product.L("id"), DateTime.TryParse(offer.S("startTime"), out var since) ? since : DateTime.MinValue));
            var basePrice = Db.Table("PriceSetDetail").Rows().Where(d => d.L("prodId") == product.L("id") && d.L("prodUnitId") == product.L("baseUnitId"))
                .Select(d => Dec(d, "price")).DefaultIfEmpty(0).First();
            var units = new List<(long Id, string Name, int Type, decimal Factor)> { (product.L("baseUnitId"), product.S("baseUnit"), 1, 1) };
            if (product.L("auxUnitId") > 0 && Dec(product, "auxFactor") is > 0 and not 1) units.Add((product.L("auxUnitId"), product.S("auxUnitName"), 2, Dec(product, "auxFactor")));
            var prices = Db.Arr(units.Select(u =>
            {
                var original = Math.Round(basePrice / u.Factor, 2);
                var price = u.Type == 1 && line["price"] != null ? Dec(line, "price") : line["price"] != null ? Math.Round(Dec(line, "price") / u.Factor, 2) : original;
                return (JsonNode)Db.Obj(("shopProductUnitId", u.Id), ("unitName", u.Name), ("unitType", u.Type), ("unitFactor", (double)u.Factor),
                    ("salePrice", (double)price), ("originalPrice", (double)original), ("promotionTotalCount", line["totalCount"]?.DeepClone()),
                    ("userLimitCount", line["userLimitCount"]?.DeepClone()), ("promotionRemainingCount", line["totalCount"] == null ? null : (double)left));
            }));
            var stock = Db.Table("StockBalance").Rows().Where(b => b.L("prodId") == product.L("id")).Sum(b => Dec(b, "usableQty"));
            items.Add(Db.Obj(("shopProductId", product.L("id")), ("prodName", product.S("name")), ("sapCode", product.S("sapCode")),
                ("isWelnoto", product.B("isWelnoto")), ("isWeight", product.B("isWeight")), ("stockSumQty", (double)stock), ("isNewProduct", false),
                ("photos", new JsonArray()), ("unitPrices", prices)));
        }
        var size = q.L("pageSize") > 0 ? (int)q.L("pageSize") : 10;
        var page = q.L("pageNum") > 0 ? (int)q.L("pageNum") : 1;
        return Db.ListOf(items.Skip((page - 1) * size).Take(size));
    }

    /// <summary>The base units of a product in the orders (pick-up bills and sale orders, not
    /// cancelled) billed since a time: their line rows, else the lines of their last upload.</summary>
    static decimal Ordered(long productId, DateTime since)
    {
        decimal sum = 0;
        foreach (var (table, details, lines) in new[] { ("SedoOrder", "SedoOrderDetail", "seDoDetls"), ("SaleOrder", "SaleOrderDetail", "saleOrderDetls") })
            foreach (var order in Db.Table(table).Rows().Where(o => o.L("statusId") != 1 && DateTime.TryParse(o.S("doBillDate") ?? o.S("createTime"), out var d) && d >= since))
            {
                var rows = Db.Table(details).Rows().Where(l => l.L("billId") == order.L("id")).ToList();
                if (rows.Count == 0)
                    rows = (Db.List("uploadedOrders").Rows().LastOrDefault(u => u.S("table") == table && u.L("id") == order.L("id"))?["order"]?[lines] as JsonArray)?.OfType<JsonObject>().ToList() ?? new List<JsonObject>();
                sum += rows.Where(l => l.L("prodId") == productId).Sum(l => l["baseUnitQty"] != null ? Dec(l, "baseUnitQty") : Dec(l, "quantity"));
            }
        return sum;
    }

    static decimal Dec(JsonObject o, string name) =>
        decimal.TryParse(o.S(name), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : 0;

    static DateTime Day(JsonObject o, string name) => DateTime.TryParse(o.S(name), out var d) ? d.Date : DateTime.MinValue;

    static JsonObject Row(string table, long id) => Db.Table(table).Rows().FirstOrDefault(r => r.L("id") == id);

    /// <summary>A product's units as the app lists them (ProductUnitItemDto): base (factor 1), aux
    /// (unless its factor is 1 or the minimum unit's) and minimum, each with its units in one base unit.</summary>
    static JsonArray Units(JsonObject product)
    {
        var units = new JsonArray();
        if (product == null) return units;
        void Add(string id, string name, int type, decimal factor) =>
            units.Add(Db.Obj(("prodId", product.L("id")), ("unitId", product.L(id)), ("unitName", product.S(name)), ("unitFactor", (double)factor), ("unitType", type)));
        if (product.L("baseUnitId") > 0) Add("baseUnitId", "baseUnit", 1, 1);
        if (product.L("auxUnitId") > 0 && Dec(product, "auxFactor") != 1 && Dec(product, "auxFactor") != Factor(product)) Add("auxUnitId", "auxUnitName", 2, Dec(product, "auxFactor"));
        if (product.L("minUnitId") > 0) Add("minUnitId", "minUnitName", 3, Factor(product));
        return units;
    }

    /// <summary>Minimum units in one base unit of the row's product.</summary>
    static decimal Factor(JsonObject productOrStock) => Dec(productOrStock, "minFactor") is > 0 and var f ? f : 1;

    // ---- stock -----------------------------------------------------------------------------

    /// <summary>
    /// The stock balances (StockBalance: warehouse, product, lot, reality and usable quantity in
    /// minimum units) with their product and warehouse, one row per product and warehouse (per lot
    /// when byLot), narrowed by the query: product, warehouse, distributor, company, product line,
    /// brand and category ids (a product without a category is of category 0, the app's 其它),
    /// CodeOrName (name, code or bar code) and IsExist (only rows with stock). Quantities are in
    /// the minimum unit, or in the base unit when UnitType asks for it; weights in tons.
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
                ("prodBrandName", product["prodBrand"]), ("prodCategoryId", product["prodCategoryId"] ?? 0), ("prodCategoryName", product["prodCategory"]),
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
