// Stand-in for the app's REST server: the data sync. Downloads (IDataTransferApi): the module's
// seeded tables zipped as "<Entity>.json" files, fetched from /download/; uploads (IUploadApi):
// offline customers, orders, delivery orders, visits, activity checks and sale standards, stored
// in the tables so later downloads carry them.
using System.Collections.Concurrent;
using System.IO.Compression;
using System.Text;
using System.Text.Json.Nodes;

namespace ApiServer;

public static class SyncEndpoints
{
    /// <summary>Packages waiting to be fetched (the app deletes each one after loading it).</summary>
    static readonly ConcurrentDictionary<string, byte[]> Packages = new();

    /// <summary>Tables whose row id is the customer id; other tables follow the customer filter by
    /// their custId / customerId.</summary>
    static readonly string[] CustomerTables = { "Customer", "CustomerFbDetail", "CustomerCpDetail" };

    /// <summary>The bill tables and the table of their bills: a bill goes to the users of its company
    /// (as in the order lists), its lines and logs (by billId) with it.</summary>
    static readonly Dictionary<string, string> BillTables = new(StringComparer.OrdinalIgnoreCase)
    {
        ["SedoOrder"] = "SedoOrder", ["SedoOrderDetail"] = "SedoOrder", ["SedoOrderStatusLog"] = "SedoOrder",
        ["SaleOrder"] = "SaleOrder", ["SaleOrderDetail"] = "SaleOrder", ["SaleOrderStatusLog"] = "SaleOrder"
    };

    public static void Map(WebApplication app)
    {
        // IDataTransferApi.GetAsync(module, condition) and GetAsync("v2", module, condition)
        app.MapPost("/mobile/api/mobile/datatransfer/{module}", (HttpContext ctx, string module) => TransferAsync(ctx, module));
        app.MapPost("/mobile/api/mobile/datatransfer/{version}/{module}", (HttpContext ctx, string module) => TransferAsync(ctx, module));
        // IDataTransferApi.DeleteAsync(filename)
        app.MapDelete("/mobile/api/mobile/datatransfer/{filename}", (string filename) => Db.Json(Packages.TryRemove(filename, out _)));
        // IDataTransferApi / ICustomerApi.QueryDownloadCustomerTotalCountAsync -> long
        app.MapPost("/mobile/api/mobile/DataTransfer/customercount", async (HttpRequest req) =>
        {
            var condition = await Db.BodyAsync(req);
            return Db.Json((long)(KeptCustomers(condition)?.Count ?? Db.Table("Customer").Count));
        });
        app.MapGet("/download/{name}", (string name) =>
            Packages.TryGetValue(name, out var bytes) ? Results.File(bytes, "application/zip", name) : Results.NotFound());

        // IUploadApi: customers
        app.MapPost("/mobile/api/basedata/customers/_mobile/create", (Delegate)((HttpContext ctx) => CreateCustomerAsync(ctx, "CustomerFbDetail")));
        app.MapPost("/mobile/api/basedata/customers/cp/create", (Delegate)((HttpContext ctx) => CreateCustomerAsync(ctx, "CustomerCpDetail")));
        app.MapPut("/mobile/api/basedata/customers/{id:long}", (HttpContext ctx, long id) => UpdateCustomerAsync(ctx, id, "CustomerFbDetail"));
        app.MapPost("/mobile/api/basedata/customers/cp/update", (Delegate)((HttpContext ctx) => UpdateCustomerAsync(ctx, 0, "CustomerCpDetail")));
        app.MapPost("/mobile/api/basedata/standardcustomer/updatemobilestdcust", async (HttpContext ctx) =>
        {
            var body = await Db.BodyAsync(ctx.Request);
            var row = Db.Table("Customer").Rows().FirstOrDefault(c => c.L("id") == body.L("id") || (body.L("stdCustId") > 0 && c.L("stdCustId") == body.L("stdCustId")));
            if (row == null) return Db.Error(400, "CustomerNotFound", "客户不存在");
            Merge(row, body, ctx);
            // The remark and position live in the detail the CustomerCpDetail download serves too.
            if (Db.Table("CustomerCpDetail").Rows().FirstOrDefault(c => c.L("id") == row.L("id")) is { } detail) Merge(detail, body, ctx);
            return Db.Json(true);
        });

        // IUploadApi: bulk orders and delivery orders -> List<UploadResultDto>
        app.MapPost("/mobile/api/sale/saleorder/bulk", (Delegate)((HttpContext ctx) => BulkOrdersAsync(ctx, "SaleOrder", "SO")));
        app.MapPost("/mobile/api/sale/sedos/bulk", (Delegate)((HttpContext ctx) => BulkOrdersAsync(ctx, "SedoOrder", "DO")));

        // IUploadApi.UploadVisitDataAsync: SignDto[] -> List<SignInResultDto>
        app.MapPost("/mobile/api/basedata/mobilevisit/_create/offline", async (HttpContext ctx) =>
        {
            var results = new List<JsonObject>();
            foreach (var sign in (await Db.BodyArrayAsync(ctx.Request)).OfType<JsonObject>())
            {
                if (sign.L("custId") == 0) return Db.Error(400, "CustomerRequired", "拜访缺少客户");
                // The sign-out of an uploaded sign-in comes again under the same sign-in key.
                var row = Db.Table("Visit").Rows().FirstOrDefault(v => !string.IsNullOrEmpty(sign.S("signInKey")) && v.S("signInKey") == sign.S("signInKey"));
                if (row != null) Merge(row, sign, ctx);
                else row = Store("Visit", sign, ctx, Db.NextId());
                row["visitDate"] = sign.S("signInTime");
                row["signInPhotoes"] = sign["signInPhotos"]?.ToJsonString();
                row["signOutPhotoes"] = sign["signOutPhotos"]?.ToJsonString();
                results.Add(Db.Obj(("id", row.L("id")), ("custId", sign.L("custId")), ("custName", sign.S("custName")),
                    ("empId", sign.L("empId")), ("visitDate", sign.S("signInTime")), ("signInTime", sign.S("signInTime")),
                    ("signInLongitude", sign["signInLongitude"]?.DeepClone()), ("signInLatitude", sign["signInLatitude"]?.DeepClone()),
                    ("signInLocation", sign.S("signInLocation")), ("signInAddr", sign.S("signInAddr")),
                    ("signOutTime", sign.S("signOutTime")), ("signOutLongitude", sign["signOutLongitude"]?.DeepClone()),
                    ("signOutLatitude", sign["signOutLatitude"]?.DeepClone()), ("signOutLocation", sign.S("signOutLocation")),
                    ("signOutAddr", sign.S("signOutAddr")), ("isValid", true), ("createUserId", ctx.CurrentUser().L("id")),
                    ("createTime", Db.Now()), ("signInKey", sign.S("signInKey")), ("partner", sign.S("partner")),
                    ("wageRuleCount", Reward(ctx)?.L("wageRuleCount") ?? 0), ("wageAmount", Reward(ctx)?["wageAmount"]?.DeepClone() ?? JsonValue.Create(0))));
            }
            return Db.ListOf(results);
        });

        // IUploadApi.CreateActivityCheckAsync: ActivityCheckCreateDto[] -> bool
        app.MapPost("/mobile/api/mobile/activitycheck/bulk", async (HttpContext ctx) =>
        {
            foreach (var check in (await Db.BodyArrayAsync(ctx.Request)).OfType<JsonObject>())
                Store("ActivityCheck", check, ctx, Db.NextId());
            return Db.Json(true);
        });

        // ISfaApi.Submit: an offline questionnaire answer -> bool
        app.MapPost("/mobile/api/sfa/questionnaire/submit", async (HttpContext ctx) =>
        {
            var answer = await Db.BodyAsync(ctx.Request);
            var row = Store("QuestionnaireSubmitRecord", answer, ctx, Db.NextId());
            row["answers"] = answer["answerInfoDtos"]?.DeepClone();
            return Db.Json(true);
        });

        // IUploadApi.CreateSaleStandardAsync: sale standards -> List<UploadResult> (by MMPKey)
        app.MapPost("/mobile/api/mobile/salestandard/batch", (Delegate)(async (HttpContext ctx) =>
            Db.ListOf((await Db.BodyArrayAsync(ctx.Request)).OfType<JsonObject>().Select(item =>
            {
                var row = Store("SaleStandardCheck", item, ctx, Db.NextId());
                row["commit"] = item.DeepClone();
                return Db.Obj(("sfaId", item.L("id")), ("mmpKey", item.S("mmpKey")), ("mmpKeySNO", "SS" + row.L("id")),
                    ("isSuccess", true), ("errorDescribe", null));
            }).ToList())));
    }

    /// <summary>The reward (seed "wageRewards": wageAmount, wageRuleCount) that a visit of the signed-in user earns.</summary>
    static JsonObject Reward(HttpContext ctx) => Db.List("wageRewards").Rows().FirstOrDefault(w => w.L("userId") == ctx.CurrentUser().L("id"));

    // ---- downloads -----------------------------------------------------------------------

    /// <summary>
    /// DataTransferQueryDto -> the URL of a zip of the module's tables (seed "modules") as plain
    /// text, with headers PullTime (now) and IsWhole (no LastPullTime); a full pull holds every
    /// table of the module, an empty one as []. CustomerIds,
    /// RegionFullPath or OrgId narrow the customers and the rows that belong to them; bills are
    /// those of the user's company; LastPullTime keeps the rows modified since. An incremental
    /// pull with nothing new answers "".
    /// </summary>
    static async Task<IResult> TransferAsync(HttpContext ctx, string module)
    {
        var tables = (Db.Root["modules"] as JsonObject)?[module] as JsonArray;
        if (tables == null) return Db.Error(404, "UnknownModule", $"模块 {module} 不存在");
        var condition = await Db.BodyAsync(ctx.Request);
        DateTime? since = DateTime.TryParse(condition.S("lastPullTime"), out var t) ? t : null;
        var customers = KeptCustomers(condition);
        // A standard customer's rows of its linked terminal customers (CustomerStdExt by stdCustId),
        // which the app clears on its detail download and takes back from it.
        var linked = Db.Table("CustomerStdExt").Rows().Where(r => customers?.Contains(r.S("stdCustId")) == true).Select(r => r.S("customerId")).ToHashSet();

        using var buffer = new MemoryStream();
        var files = 0;
        using (var zip = new ZipArchive(buffer, ZipArchiveMode.Create, true))
        {
            foreach (var name in tables.Select(Db.Str))
            {
                var rows = Db.Table(name).Rows();
                if (customers != null)
                    rows = CustomerTables.Contains(name, StringComparer.OrdinalIgnoreCase)
                        ? rows.Where(r => customers.Contains(r.S("id")))
                        : rows.Where(r => (r.S("custId") ?? r.S("customerId")) is not { } c || customers.Contains(c)
                            || (name.StartsWith("CustomerStd", StringComparison.OrdinalIgnoreCase) && linked.Contains(c)));
                if (BillTables.TryGetValue(name, out var bills))
                {
                    var company = ctx.CurrentUser().L("companyId");
                    var kept = Db.Table(bills).Rows().Where(o => o.L("companyId") == 0 || o.L("companyId") == company).Select(o => o.L("id")).ToHashSet();
                    rows = rows.Where(r => kept.Contains(name.Equals(bills, StringComparison.OrdinalIgnoreCase) ? r.L("id") : r.L("billId")));
                }
                // The warehouses are those of the signed-in user's company.
                if (name == "Warehouse")
                    rows = rows.Where(r => r.L("companyId") == ctx.CurrentUser().L("companyId"));
                if (since != null)
                    rows = rows.Where(r => DateTime.TryParse(r.S("modifyTime"), out var m) && m >= since);
                var list = rows.ToList();
                // A full pull carries every table of the module, empty ones too (the app replaces
                // its tables with them); an incremental one only the tables with changes.
                if (list.Count == 0 && since != null) continue;
                await using var entry = zip.CreateEntry(name + ".json").Open();
                await entry.WriteAsync(Encoding.UTF8.GetBytes(Db.Arr(list).ToJsonString()));
                files++;
            }
        }
        ctx.Response.Headers["PullTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        ctx.Response.Headers["IsWhole"] = since == null ? "true" : "false";
        if (files == 0 && since != null) return Db.Text("");
        var file = $"{module}-{Guid.NewGuid():N}.zip";
        Packages[file] = buffer.ToArray();
        return Db.Text($"{AppEndpoints.BaseUrl(ctx.Request)}/download/{file}");
    }

    /// <summary>Ids of the customers the condition names (CustomerIds, RegionFullPath prefix,
    /// OrgId as org or branch), or null when it names none.</summary>
    static HashSet<string> KeptCustomers(JsonObject condition)
    {
        var ids = (condition["customerIds"] as JsonArray)?.Select(Db.Str).ToHashSet();
        var region = condition.S("regionFullPath");
        var org = condition.L("orgId");
        if ((ids == null || ids.Count == 0) && string.IsNullOrEmpty(region) && org == 0) return null;
        return Db.Table("Customer").Rows()
            .Where(c => ids == null || ids.Count == 0 || ids.Contains(c.S("id")))
            .Where(c => string.IsNullOrEmpty(region) || c.S("regionFullPath")?.StartsWith(region) == true)
            .Where(c => org == 0 || c.L("orgId") == org || c.L("branchId") == org)
            .Select(c => c.S("id")).ToHashSet();
    }

    // ---- uploads -------------------------------------------------------------------------

    /// <summary>Keeps the scalar members of an uploaded object as a table row (nested lists stay
    /// out of the tables the downloads serve).</summary>
    static JsonObject Store(string table, JsonObject item, HttpContext ctx, long id)
    {
        var row = new JsonObject(Db.NodeOptions);
        Merge(row, item, ctx);
        row["id"] = id;
        row["isValid"] = true;
        row["createTime"] = Db.Now();
        row["createUserId"] = ctx.CurrentUser().L("id");
        Db.Table(table).Add(row);
        return row;
    }

    static void Merge(JsonObject row, JsonObject item, HttpContext ctx)
    {
        foreach (var (key, value) in item)
            if (value is JsonValue && !key.Equals("id", StringComparison.OrdinalIgnoreCase)) row[key] = value.DeepClone();
        row["modifyTime"] = Db.Now();
        row["modifyUserId"] = ctx.CurrentUser().L("id");
    }

    /// <summary>A new customer (name required) -> CreateCustomerResultDto with its id and code.</summary>
    static async Task<IResult> CreateCustomerAsync(HttpContext ctx, string detailTable)
    {
        var body = await Db.BodyAsync(ctx.Request);
        if (string.IsNullOrWhiteSpace(body.S("name")))
            return Db.Error(400, "ValidationError", "客户信息有误", null, ("客户名称不能为空", "Name"));
        var id = Db.NextId();
        var row = Store("Customer", body, ctx, id);
        if (string.IsNullOrEmpty(row.S("code"))) row["code"] = "C" + id;
        row["type"] ??= 1; // a customer, as the app's store writes the customers it creates (CustomerType.Customer)
        CustomerEndpoints.Flatten(row, body);
        FillRegion(row);
        Db.Table(detailTable).Add(row.Clone());
        return Db.Json(CustomerResult(row));
    }

    static async Task<IResult> UpdateCustomerAsync(HttpContext ctx, long id, string detailTable)
    {
        var body = await Db.BodyAsync(ctx.Request);
        if (id == 0) id = body.L("id");
        var row = Db.Table("Customer").Rows().FirstOrDefault(c => c.L("id") == id);
        if (row == null) return Db.Error(400, "CustomerNotFound", "客户不存在");
        Merge(row, body, ctx);
        FillRegion(row);
        if (Db.Table(detailTable).Rows().FirstOrDefault(c => c.L("id") == id) is { } detail) { Merge(detail, body, ctx); FillRegion(detail); }
        else Db.Table(detailTable).Add(row.Clone());
        return Db.Json(CustomerResult(row));
    }

    /// <summary>The path and name of the row's region: a consumer-goods customer's upload sends its
    /// regionId alone.</summary>
    static void FillRegion(JsonObject row)
    {
        if (Db.Table("Region").Rows().FirstOrDefault(r => r.L("id") == row.L("regionId")) is { } region)
            (row["regionFullPath"], row["regionFullName"]) = (region.S("fullPath"), region.S("fullName"));
    }

    static JsonObject CustomerResult(JsonObject row) => Db.Obj(("id", row.L("id")), ("code", row.S("code")), ("name", row.S("name")),
        ("bussLineId", row.L("bussLineId")), ("custChannelTypeId", row.L("custChannelTypeId")), ("custTypeId", row.L("custTypeId")),
        ("priceSetId", row.L("priceSetId")), ("distributorId", row.L("distributorId")), ("companyId", row.L("companyId")),
        ("stdCustId", row.L("stdCustId")), ("isValid", true), ("createTime", row.S("createTime")), ("modifyTime", row.S("modifyTime")),
        ("chainSystem", null));

    /// <summary>Orders (customer required): new ones get an id and a bill number, known ids are
    /// updated -> one UploadResultDto each, keyed by the app's SfaId.</summary>
    static async Task<IResult> BulkOrdersAsync(HttpContext ctx, string table, string prefix)
    {
        var results = new List<JsonObject>();
        foreach (var order in (await Db.BodyArrayAsync(ctx.Request)).OfType<JsonObject>())
        {
            if (order.L("custId") == 0)
            {
                results.Add(Db.Obj(("sfaId", order.L("sfaId")), ("id", 0), ("isSuccess", false), ("message", "缺少客户")));
                continue;
            }
            var row = Db.Table(table).Rows().FirstOrDefault(o => order.L("id") > 0 && o.L("id") == order.L("id"));
            if (row != null) Merge(row, order, ctx);
            else row = Store(table, order, ctx, Db.NextId());
            if (string.IsNullOrEmpty(row.S("billNo"))) row["billNo"] = $"{prefix}{DateTime.Now:yyyyMMdd}{row.L("id") % 100000:D5}";
            Db.List("uploadedOrders").Add(Db.Obj(("table", table), ("id", row.L("id")), ("order", order.Clone())));
            results.Add(Db.Obj(("sfaId", order.L("sfaId")), ("id", row.L("id")), ("dataNo", row.S("billNo")), ("isSuccess", true),
                ("message", ""), ("ext", null), ("statusId", order["statusId"]?.DeepClone())));
        }
        return Db.ListOf(results);
    }
}
