// Stand-in for the app's REST server: the goals, sale volumes, points mall, salary, chefs and shop review of jobs 11, 12, 13 and 15, and the KA consumption categories and summary of job 5.
using System.Text.Json.Nodes;

namespace ApiServer;

public static class PerformanceEndpoints
{
    public static void Map(WebApplication app)
    {
        // ---- ICustomerApi.QueryCustomerAchievedListAsync: the signed-in employee's customer targets
        // of one month (YearMonth, else the newest month seeded), by customer type -> paged CustomerAchievedItemDto
        app.MapPost("/mobile/api/basedata/customerstatistic/targetcust/_search", async (HttpContext ctx) =>
        {
            var condition = await Db.BodyAsync(ctx.Request);
            var mine = Db.List("customerTargets").Rows().Where(r => r.L("employeeId") == ctx.CurrentUser().L("employeeId")).ToList();
            var month = Month(condition.S("yearMonth")) ?? mine.Select(r => (int)r.L("yearMonth")).DefaultIfEmpty().Max();
            condition.Remove("yearMonth");
            var rows = Db.Where(mine.Where(r => r.L("yearMonth") == month), condition).Select(r =>
            {
                var item = r.Clone();
                item["reachPercentage"] = r.L("targetCount") == 0 ? 0 : Math.Round((double)r.L("reachCount") / r.L("targetCount"), 4);
                return item;
            });
            return Db.Paged(Db.Page(rows.OrderBy(r => r.L("custTypeId")).ToList(), ctx.Request));
        });

        // ICustomerApi.QueryAchievedAlreadyVisitListAsync: the customers of one type (CustTypeId) the
        // employee has visited (the visits uploaded, in YearMonth when given), the last visit each,
        // matched by CustCodeName -> paged AlreadyVisitCustomerItemDto
        app.MapPost("/mobile/api/basedata/customerstatistic/targetcust/visitcust/_search", async (HttpContext ctx) =>
        {
            var condition = await Db.BodyAsync(ctx.Request);
            var user = ctx.CurrentUser();
            var month = Month(condition.S("yearMonth"));
            var word = condition.S("custCodeName");
            var customers = Valid("Customer").Where(c => condition.L("custTypeId") == 0 || c.L("custTypeId") == condition.L("custTypeId"))
                .Where(c => string.IsNullOrEmpty(word) || new[] { "name", "code" }.Any(f => c.S(f)?.Contains(word, StringComparison.OrdinalIgnoreCase) == true))
                .ToDictionary(c => c.L("id"));
            var rows = Valid("Visit").Where(v => v.L("empId") == user.L("employeeId") || v.L("createUserId") == user.L("id"))
                .Where(v => customers.ContainsKey(v.L("custId")) && (month == null || Month(v.S("signInTime")) == month))
                .GroupBy(v => v.L("custId")).Select(g => g.MaxBy(v => v.S("signInTime"))).Select(v =>
                {
                    var c = customers[v.L("custId")];
                    return Db.Obj(("id", v.L("id")), ("custId", c.L("id")), ("custName", c.S("name")), ("custCode", c.S("code")), ("custAddr", c.S("address")),
                        ("branchId", c.L("branchId")), ("branchName", Db.Table("Branch").Rows().FirstOrDefault(b => b.L("id") == c.L("branchId"))?.S("name")),
                        ("fullCityName", c.S("regionFullName")), ("empId", user.L("employeeId")), ("empName", user.S("employeeName")),
                        ("visitDate", v.S("signInTime")), ("signInTime", v.S("signInTime")), ("signOutTime", v.S("signOutTime")),
                        ("signInLongitude", Number(v, "signInLongitude")), ("signInLatitude", Number(v, "signInLatitude")), ("isValid", true));
                });
            return Db.Paged(Db.Page(rows.OrderByDescending(r => r.S("visitDate")).ToList(), ctx.Request));
        });

        // ICustomerApi.GetAllBusinessLinesAsync: the business lines of the user's branch, each with
        // its channel types, their customer types and those types' small types
        app.MapGet("/mobile/api/basedata/customers/_mobile/businesslinerels", (HttpContext ctx) =>
        {
            var orgId = ctx.CurrentUser().L("orgId");
            var lineIds = Db.Table("BranchBusinessLineRel").Rows().Where(r => r.L("branchId") == orgId).Select(r => r.L("bussLineId")).ToHashSet();
            var types = Valid("CustomerType").ToList();
            return Db.Json(Db.Arr(Valid("BusinessLine").Where(l => lineIds.Count == 0 || lineIds.Contains(l.L("id"))).Select(line =>
            {
                var lineTypes = types.Where(t => t.L("bussLineId") == line.L("id")).ToList();
                JsonObject Type(JsonObject type) => Node(type, ("customerSmallTypeInfos",
                    Db.Arr(Valid("CustomerSmallType").Where(s => s.L("custTypeId") == type.L("id")).Select(s => Node(s)))));
                var channels = Valid("CustomerChannelType").Where(c => lineTypes.Any(t => t.L("custChannelTypeId") == c.L("id"))).Select(channel =>
                    Node(channel, ("customerTypeInfos", Db.Arr(lineTypes.Where(t => t.L("custChannelTypeId") == channel.L("id")).Select(Type)))));
                return Node(line, ("channelTypeInfos", Db.Arr(channels)));
            })));
        });

        // ---- ISaleVolumeApi: sale volumes against targets of one month (SyncDate, else the newest
        // seeded), grouped by branch, by distributor or by product line; the year figures run
        // from January to that month -> paged SaleStoreResultDto
        app.MapPost("/mobile/api/sale/saletarget/group/subsidiary/_search", (Delegate)((HttpContext ctx) => SaleVolumesAsync(ctx, "subsidiaryName")));
        app.MapPost("/mobile/api/sale/saletarget/group/mcustname/_search", (Delegate)((HttpContext ctx) => SaleVolumesAsync(ctx, "mCustName")));
        app.MapPost("/mobile/api/sale/saletarget/group/prodline/_search", (Delegate)((HttpContext ctx) => SaleVolumesAsync(ctx, "prodlineName")));

        // ---- IUserApi.GetMemberUrlAsync: the points mall's address for the signed-in member
        // (setting "PointsMallUrl", else /pointsmall/ on this server)
        app.MapGet("/mobile/api/sale/memberuser/url", (HttpContext ctx) =>
        {
            var user = ctx.CurrentUser();
            var mall = app.Configuration["PointsMallUrl"] ?? $"{AppEndpoints.BaseUrl(ctx.Request)}/pointsmall/";
            return Db.Text($"{mall}?memberId={user.L("id")}&memberAccount={Uri.EscapeDataString(user.S("userName") ?? "")}");
        });

        // ---- IAccountApi: the salary password, kept per user in the form the app sends (PasswordHash)
        app.MapPost("/api/sso/identity/users/createuserwagepassword", async (HttpContext ctx) =>
        {
            var password = (await Db.BodyAsync(ctx.Request)).S("passwordHash");
            if (string.IsNullOrEmpty(password)) return Db.Error(400, "PasswordRequired", "请输入薪酬密码");
            ctx.CurrentUser()["wagePassword"] = password;
            return Db.Json(true);
        });
        app.MapPost("/api/sso/identity/users/checkuserwagepassword", async (HttpContext ctx) =>
        {
            var password = (await Db.BodyAsync(ctx.Request)).S("passwordHash");
            var kept = ctx.CurrentUser().S("wagePassword");
            if (kept == null) return Db.Error(400, "WagePasswordNotSet", "尚未设置薪酬密码");
            return kept == password ? Db.Json(true) : Db.Error(400, "WagePasswordWrong", "薪酬密码错误");
        });

        // ---- ISalaryApi: the signed-in employee's pay lines; the summary adds them up by rule type
        // and small type (Count: the days or visits the lines count)
        app.MapPost("/mobile/api/basedata/wagelogdetl/_mobile/summary", async (HttpContext ctx) =>
        {
            var condition = await Db.BodyAsync(ctx.Request);
            var empId = ctx.CurrentUser().L("employeeId");
            var rows = WageLines(condition).Where(r => r.L("empId") == empId).ToList();
            var month = Month(condition.S("yearMonth"));
            var groups = rows.GroupBy(r => (r.L("ruleType"), r.L("ruleSmallType"))).Select(g => Db.Obj(
                ("empId", empId), ("yearMonth", month == null ? null : $"{month / 100:0000}-{month % 100:00}-01T00:00:00"),
                ("ruleType", g.Key.Item1), ("ruleTypeName", g.First().S("ruleTypeName")),
                ("ruleSmallType", g.Key.Item2), ("ruleSmallTypeName", g.First().S("ruleSmallTypeName")),
                ("amount", Math.Round(g.Sum(r => Number(r, "amount")), 2)),
                ("count", g.Any(r => r["count"] != null) ? g.Sum(r => Number(r, "count")) : (object)null)));
            return Db.Json(Db.Obj(("sumMoney", Math.Round(rows.Sum(r => Number(r, "amount")), 2)), ("achievementCapping", 0),
                ("wageLogDetlSumRetDtoList", Db.Arr(groups))));
        });
        app.MapPost("/mobile/api/basedata/wagelogdetl/_search", async (HttpContext ctx) =>
        {
            var condition = await Db.BodyAsync(ctx.Request);
            var empId = ctx.CurrentUser().L("employeeId");
            var rows = WageLines(condition).Where(r => r.L("empId") == empId);
            if (condition["ruleType"] != null) rows = rows.Where(r => r.L("ruleType") == condition.L("ruleType"));
            if (condition["ruleTypes"] is JsonArray types && types.Count > 0) rows = rows.Where(r => types.Any(t => Db.Str(t) == r.S("ruleType")));
            if (condition.L("ruleSmallType") != 0) rows = rows.Where(r => r.L("ruleSmallType") == condition.L("ruleSmallType"));
            return Db.Paged(Db.Page(rows.OrderByDescending(r => r.S("statisticDate")).ThenBy(r => r.L("id")).ToList(), ctx.Request));
        });

        // ---- IChefApi: chefs (ChefDetailDto); the list filters by name, phone or the codes
        // (ChefListQueryCondition) and answers ChefListItemDto, newest first
        app.MapPost("/mobile/api/basedata/chefinfo/_mobile/_search", async (HttpContext ctx) =>
        {
            var condition = await Db.BodyAsync(ctx.Request);
            var word = condition.S("codeOrName");
            condition.Remove("codeOrName");
            var rows = Db.Where(Db.List("chefs").Rows(), condition)
                .Where(r => string.IsNullOrEmpty(word) || new[] { "name", "contactTel" }.Any(f => r.S(f)?.Contains(word, StringComparison.OrdinalIgnoreCase) == true))
                .OrderByDescending(r => r.S("createTime")).ToList();
            var page = Db.Page(rows, ctx.Request);
            return Db.Paged((page.Items.Select(ChefListItem).ToList(), page.Total));
        });
        app.MapGet("/mobile/api/basedata/chefinfo/{id:long}", (long id) =>
            Chef(id) is { } chef ? Db.Json(chef) : Db.Error(404, "ChefNotFound", "厨师不存在"));
        app.MapPost("/mobile/api/basedata/chefinfo", async (HttpContext ctx) =>
        {
            var chef = await Db.BodyAsync(ctx.Request);
            if (ChefInvalid(chef) is { } error) return error;
            chef["id"] = Db.NextId();
            chef["isValid"] = true;
            chef["createUserId"] = ctx.CurrentUser().L("id");
            chef["createTime"] = Db.Now();
            Db.List("chefs").Add(FillChefNames(chef));
            return Db.Json(chef.L("id"));
        });
        app.MapPut("/mobile/api/basedata/chefinfo/{id:long}", async (HttpContext ctx, long id) =>
        {
            if (Chef(id) is not { } chef) return Db.Error(404, "ChefNotFound", "厨师不存在");
            var update = await Db.BodyAsync(ctx.Request);
            if (ChefInvalid(update) is { } error) return error;
            foreach (var (key, value) in update.ToList())
            {
                if (key.Equals("id", StringComparison.OrdinalIgnoreCase)) continue;
                update.Remove(key);
                chef[key] = value;
            }
            chef["modifyUserId"] = ctx.CurrentUser().L("id");
            chef["modifyTime"] = Db.Now();
            FillChefNames(chef);
            return Db.Json(true);
        });

        // ---- ICustomerApi: shops waiting for review (IsShopReview), or the customers a shop can be
        // joined to (CodeOrName), nearest first from Latitude/Longitude -> paged CustomerReviewDto;
        // review joins a waiting shop to a customer, delete voids it
        app.MapPost("/mobile/api/basedata/customers/shop/search", async (HttpContext ctx) =>
        {
            var condition = await Db.BodyAsync(ctx.Request);
            double lat = Number(condition, "latitude"), lng = Number(condition, "longitude");
            var word = condition.S("codeOrName");
            var rows = condition.B("isShopReview")
                ? Db.List("reviewShops").Rows().Where(Waiting).Select(s => s.Clone())
                : Valid("Customer").Where(c => c.L("orgId") == ctx.CurrentUser().L("orgId")).Select(ReviewCustomer)
                    .Where(c => string.IsNullOrEmpty(word) || new[] { "name", "code" }.Any(f => c.S(f)?.Contains(word, StringComparison.OrdinalIgnoreCase) == true));
            var list = rows.ToList();
            foreach (var row in list)
                row["distance"] = lat == 0 && lng == 0 ? null : JsonValue.Create(Math.Round(Metres(lat, lng, Number(row, "latitude"), Number(row, "longitude"))));
            return Db.Paged(Db.Page(list.OrderBy(r => Number(r, "distance")).ThenBy(r => r.L("id")).ToList(), ctx.Request));
        });
        app.MapPost("/mobile/api/basedata/customers/shop/review", async (HttpContext ctx) =>
        {
            var param = await Db.BodyAsync(ctx.Request);
            var shop = Db.List("reviewShops").Rows().FirstOrDefault(s => s.L("id") == param.L("srcCustId") && Waiting(s));
            if (shop == null) return Db.Error(400, "ShopNotWaiting", "该门店不在待审核列表中");
            if (!Valid("Customer").Any(c => c.L("id") == param.L("targetCustId"))) return Db.Error(400, "CustomerNotFound", "关联的客户不存在");
            shop["reviewStatus"] = "reviewed";
            shop["relatedCustId"] = param.L("targetCustId");
            shop["isUseShopPhotos"] = param.B("isUseShopPhotos");
            shop["reviewUserId"] = ctx.CurrentUser().L("id");
            shop["reviewTime"] = Db.Now();
            return Db.Json(true);
        });
        app.MapPost("/mobile/api/basedata/customers/shop/delete/{id:long}", (HttpContext ctx, long id) =>
        {
            var shop = Db.List("reviewShops").Rows().FirstOrDefault(s => s.L("id") == id && Waiting(s));
            if (shop == null) return Db.Error(404, "ShopNotWaiting", "该门店不在待审核列表中");
            shop["reviewStatus"] = "voided";
            shop["reviewUserId"] = ctx.CurrentUser().L("id");
            shop["reviewTime"] = Db.Now();
            return Db.Json(true);
        });

        // ---- IKaApi.QueryConsumptionCategoryListAsync: the KA consumption categories (终端分析), matched by
        // Name and IsOther, in their order -> paged ConsumptionCategoryDto
        app.MapPost("/mobile/api/basedata/KaCompetitive/category/_mobile/_search", async (HttpContext ctx) =>
        {
            var condition = await Db.BodyAsync(ctx.Request);
            var rows = Db.List("kaConsumptionCategories").Rows().Where(c => c["isValid"] == null || c.B("isValid"))
                .Where(c => string.IsNullOrEmpty(condition.S("name")) || c.S("name").Contains(condition.S("name")))
                .Where(c => condition["isOther"] == null || c.B("isOther") == condition.B("isOther"));
            return Db.Paged(Db.Page(rows.OrderBy(c => c.L("sort")).ToList(), ctx.Request));
        });

        // IKaApi.QueryConsumptionSummaryAsync (汇总): the consumption records of one customer (CustId) whose
        // brand, product or specification holds Name, in category order; the page counts records, and its
        // records go out grouped by category (a category can go on in the next page) -> ConsumptionGroupInfoDto[]
        app.MapPost("/mobile/api/basedata/KaCompetitive/survey/_mobile/getlist", async (HttpContext ctx) =>
        {
            var condition = await Db.BodyAsync(ctx.Request);
            var word = condition.S("name");
            var categories = Db.List("kaConsumptionCategories").Rows().ToDictionary(c => c.L("id"));
            var rows = Db.List("kaConsumptions").Rows().Where(r => r.L("custId") == condition.L("custId") && (r["isValid"] == null || r.B("isValid")))
                .Where(r => string.IsNullOrEmpty(word) || new[] { "brandName", "kcProductName", "specificationName" }.Any(f => r.S(f)?.Contains(word) == true))
                .OrderBy(r => categories.GetValueOrDefault(r.L("categoryId"))?.L("sort") ?? long.MaxValue).ThenBy(r => r.L("id")).ToList();
            var groups = Db.Page(rows, ctx.Request).Items.GroupBy(r => r.L("categoryId")).Select(g =>
            {
                var category = categories.GetValueOrDefault(g.Key);
                var records = g.Select(r => { var item = r.Clone(); item["categoryName"] = category?.S("name"); return item; }).ToList();
                return Db.Obj(("categoryName", category?.S("name")), ("categoryAlias", category?.S("alias")),
                    ("totalMConsumption", records.Sum(r => Number(r, "mConsumption"))), ("kaCompetitiveSurveyListDtos", Db.Arr(records)));
            });
            return Db.ListOf(groups);
        });
    }

    static IEnumerable<JsonObject> Valid(string table) => Db.Table(table).Rows().Where(r => r["isValid"] == null || r.B("isValid"));

    /// <summary>A copy of a row's id, code and name with the given members.</summary>
    static JsonObject Node(JsonObject row, params (string Key, object Value)[] members) =>
        Db.Obj(new (string, object)[] { ("id", row.L("id")), ("code", row.S("code")), ("name", row.S("name")), ("isValid", true) }.Concat(members).ToArray());

    static double Number(JsonObject o, string name) => double.TryParse(o.S(name), System.Globalization.CultureInfo.InvariantCulture, out var v) ? v : 0;

    /// <summary>A date the app sent, as yyyyMM (null when none).</summary>
    static int? Month(string date) => DateTime.TryParse(date, out var d) ? d.Year * 100 + d.Month : null;

    static async Task<IResult> SaleVolumesAsync(HttpContext ctx, string groupBy)
    {
        var condition = await Db.BodyAsync(ctx.Request);
        var all = Db.List("saleVolumes").Rows().ToList();
        var month = Month(condition.S("syncDate")) ?? all.Select(r => Month(r.S("syncDate") + "-01") ?? 0).DefaultIfEmpty().Max();
        foreach (var key in new[] { "syncDate", "isValid", "ids" }) condition.Remove(key);
        var rows = Db.Where(all, condition).Where(r => Month(r.S("syncDate") + "-01") is int m && m / 100 == month / 100 && m <= month).ToList();
        var groups = rows.GroupBy(r => r.S(groupBy)).Where(g => g.Any(r => Month(r.S("syncDate") + "-01") == month)).Select(g =>
        {
            var first = g.First();
            var thisMonth = g.Where(r => Month(r.S("syncDate") + "-01") == month).ToList();
            double Sum(IEnumerable<JsonObject> lines, string field) => Math.Round(lines.Sum(r => Number(r, field)), 2);
            double monthTarget = Sum(thisMonth, "monthTarget"), monthSale = Sum(thisMonth, "monthSale");
            double yearTarget = Sum(g, "monthTarget"), yearSale = Sum(g, "monthSale");
            return Db.Obj(("subsidiaryName", first.S("subsidiaryName")),
                ("mCustName", groupBy == "subsidiaryName" ? null : first.S("mCustName")),
                ("prodlineName", groupBy == "prodlineName" ? first.S("prodlineName") : null),
                ("monthTarget", monthTarget), ("monthSale", monthSale), ("monthSalePercentage", monthTarget == 0 ? 0 : Math.Round(monthSale / monthTarget, 4)),
                ("yearTarget", yearTarget), ("yearSale", yearSale), ("yearSalePercentage", yearTarget == 0 ? 0 : Math.Round(yearSale / yearTarget, 4)));
        });
        return Db.Paged(Db.Page(groups.OrderByDescending(g => Number(g, "monthSale")).ToList(), ctx.Request));
    }

    /// <summary>The valid pay lines of the asked day (StatisticDate), range (Begin/EndStatisticDate) or month (YearMonth).</summary>
    static IEnumerable<JsonObject> WageLines(JsonObject condition)
    {
        var rows = Db.List("wageLogs").Rows().Where(r => r["isValid"] == null || r.B("isValid"));
        DateTime Date(JsonObject r) => DateTime.TryParse(r.S("statisticDate"), out var d) ? d.Date : DateTime.MinValue;
        if (DateTime.TryParse(condition.S("statisticDate"), out var day)) rows = rows.Where(r => Date(r) == day.Date);
        if (DateTime.TryParse(condition.S("beginStatisticDate"), out var begin)) rows = rows.Where(r => Date(r) >= begin.Date);
        if (DateTime.TryParse(condition.S("endStatisticDate"), out var end)) rows = rows.Where(r => Date(r) <= end.Date);
        if (Month(condition.S("yearMonth")) is int month) rows = rows.Where(r => Month(r.S("statisticDate")) == month);
        return rows;
    }

    static JsonObject Chef(long id) => Db.List("chefs").Rows().FirstOrDefault(c => c.L("id") == id && c.B("isValid"));

    static IResult ChefInvalid(JsonObject chef)
    {
        if (string.IsNullOrWhiteSpace(chef.S("name"))) return Db.Error(400, "NameRequired", "请输入厨师名字", null, ("请输入厨师名字", "Name"));
        if (string.IsNullOrWhiteSpace(chef.S("contactTel"))) return Db.Error(400, "ContactTelRequired", "请输入电话", null, ("请输入电话", "ContactTel"));
        if (chef.L("orgId") == 0) return Db.Error(400, "OrgRequired", "请选择分公司", null, ("请选择分公司", "OrgId"));
        return null;
    }

    /// <summary>Names for the codes a chef is saved with, where the app sent none.</summary>
    static JsonObject FillChefNames(JsonObject chef)
    {
        string Lov(string type, string code) => Valid("LovValue").FirstOrDefault(v => v.S("lovTypeCode") == type && v.S("code") == code)?.S("name");
        if (string.IsNullOrEmpty(chef.S("gradeName"))) chef["gradeName"] = Lov("ChefGrade", chef.S("grade"));
        if (string.IsNullOrEmpty(chef.S("positionName"))) chef["positionName"] = Lov("ChefPosition", chef.S("position"));
        if (string.IsNullOrEmpty(chef.S("orgName"))) chef["orgName"] = Db.Table("Org").Rows().FirstOrDefault(o => o.L("id") == chef.L("orgId"))?.S("name");
        return chef;
    }

    static JsonObject ChefListItem(JsonObject chef)
    {
        int? age = DateTime.TryParse(chef.S("birthDate"), out var birth)
            ? DateTime.Today.Year - birth.Year - (DateTime.Today.DayOfYear < birth.DayOfYear ? 1 : 0) : null;
        var photo = (chef["chefPhotos"] as JsonArray)?.OfType<JsonObject>().FirstOrDefault();
        return Db.Obj(("id", chef.L("id")), ("name", chef.S("name")), ("grade", chef.S("grade")), ("gradeName", chef.S("gradeName")),
            ("age", age), ("positionName", chef.S("positionName")), ("contactTel", chef.S("contactTel")), ("orgName", chef.S("orgName")),
            ("corporation", chef.S("corporation")), ("firstPhotoPath", photo?.S("photoPathUrl") ?? photo?.S("photoPath")));
    }

    /// <summary>A shop waits until it is voided, related to a customer, or its own (not yet valid)
    /// "Customer" row is saved through the review form (the food form sends it valid, the
    /// consumer-goods form flags it isShopReview).</summary>
    static bool Waiting(JsonObject shop) => shop.S("reviewStatus") == null && (shop["isValid"] == null || shop.B("isValid"))
        && !Db.Table("Customer").Rows().Any(c => c.L("id") == shop.L("id") && (c["isValid"] == null || c.B("isValid") || c.B("isShopReview")));

    /// <summary>A customer as the shop review lists it (CustomerReviewDto).</summary>
    static JsonObject ReviewCustomer(JsonObject c)
    {
        string NameIn(string table, string idField) => Db.Table(table).Rows().FirstOrDefault(r => r.L("id") == c.L(idField))?.S("name");
        return Db.Obj(("id", c.L("id")), ("code", c.S("code")), ("name", c.S("name")), ("simpleName", c.S("simpleName")),
            ("bussLineId", c.L("bussLineId")), ("bussLineName", NameIn("BusinessLine", "bussLineId")),
            ("custChannelTypeId", c.L("custChannelTypeId")), ("custChannelTypeName", NameIn("CustomerChannelType", "custChannelTypeId")),
            ("custTypeId", c.L("custTypeId").ToString()), ("custTypeName", NameIn("CustomerType", "custTypeId")),
            ("compBranchId", c.L("branchId")), ("compBranchName", NameIn("Branch", "branchId")), ("distributorId", c.L("distributorId")),
            ("companyId", c.L("companyId")), ("custAddr", c.S("address")), ("contactTel", c.S("telePhone")), ("custContactor", c.S("contactor")),
            ("longitude", Number(c, "longitude")), ("latitude", Number(c, "latitude")), ("isShop", c.B("isShop")), ("isRelFcCust", false));
    }

    static double Metres(double lat1, double lng1, double lat2, double lng2)
    {
        const double R = 6371000;
        double Rad(double d) => d * Math.PI / 180;
        var a = Math.Pow(Math.Sin(Rad(lat2 - lat1) / 2), 2) + Math.Cos(Rad(lat1)) * Math.Cos(Rad(lat2)) * Math.Pow(Math.Sin(Rad(lng2 - lng1) / 2), 2);
        return 2 * R * Math.Asin(Math.Min(1, Math.Sqrt(a)));
    }
}
