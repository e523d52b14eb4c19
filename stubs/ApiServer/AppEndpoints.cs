// Stand-in for the app's REST server: privacy agreements (IPrivacyApi, both versions), app
// version (IVersionApi), notices and inbox (ISystemApi), home functions (IUserApi), system
// parameters and the base-data lookups of registration and download (IBaseDataApi).
using System.Text.Json.Nodes;

namespace ApiServer;

public static class AppEndpoints
{
    public static void Map(WebApplication app)
    {
        // ---- privacy agreements: IPrivacyApi (/mobile/api/sys/...) and its older form (/api/PrivacyAgreement/...)
        app.MapGet("/mobile/api/sys/privacyagreementuserrel/check/useraccount/{userName}", AgreementsOfUser);
        app.MapGet("/api/PrivacyAgreement/GetPrivacyAgreementInfo/{**userName}", AgreementsOfUser);
        app.MapGet("/mobile/api/sys/privacyagreementuserrel/lastest", (HttpContext ctx) => Db.Json(AgreementsOf(ctx.CurrentUser(), false, BaseUrl(ctx.Request))));
        app.MapGet("/api/PrivacyAgreement/GetAllPrivacyAgreementInfo", (HttpContext ctx) => Db.Json(AgreementsOf(ctx.CurrentUser(), false, BaseUrl(ctx.Request))));
        app.MapPost("/mobile/api/sys/privacyagreementuserrel/sign", (Delegate)Sign);
        app.MapPost("/api/PrivacyAgreement/SignPrivacyAgreement", (Delegate)Sign);
        app.MapPut("/mobile/api/sys/privacyagreementuserrel/cancel", Revoke);
        app.MapPost("/api/PrivacyAgreement/RevokeTerm", Revoke);
        app.MapGet("/mobile/api/sys/privacyagreementuserrel/url", (HttpRequest req) => AgreementUrl(req, req.Q("agreementIdentity")));
        app.MapPost("/api/PrivacyAgreement/GetAgreementFileUrl/{agreementIdentity}", (HttpRequest req, string agreementIdentity) => AgreementUrl(req, agreementIdentity));
        app.MapGet("/files/agreements/{identity}.pdf", (string identity) =>
            Agreement(identity) is { } a ? Results.Bytes(Media.Pdf(a.S("documentTitle") ?? a.S("identity"), a.S("document")), "application/pdf") : Results.NotFound());

        // ---- IVersionApi.CheckUpdate: /platformtype/{type}?version= -> the newest VersionInfoDto of the platform
        app.MapGet("/mobile/api/sys/appversion/platformtype/{type:int}", (int type) =>
            Db.Json(Db.List("appVersions").Rows().Where(v => v.L("platformType") == type).MaxBy(v => v.L("version"))));
        // IVersionApi.GetHistoryVersions
        app.MapPost("/mobile/api/sys/appversion/_search", async (HttpRequest req) =>
            Db.Paged(Db.Page(Db.Where(Db.List("appVersions").Rows(), await Db.BodyAsync(req)).OrderByDescending(v => v.L("version")).ToList(), req)));

        // ---- ISystemApi: notices, unread count, inbox, system halt, server time
        app.MapPost("/mobile/api/sys/notice/list", Notices);
        app.MapPost("/mobile/api/sys/notice/search", Notices);
        app.MapPost("/mobile/api/sys/notice/count", async (HttpContext ctx) =>
        {
            var id = ctx.CurrentUser().L("id");
            var notices = Db.Where(Db.List("notices").Rows(), await Db.BodyAsync(ctx.Request));
            return Db.Json(notices.Count(n => (n["userNoticeList"] as JsonArray)?.OfType<JsonObject>().Any(u => u.L("userId") == id) != true));
        });
        app.MapPost("/mobile/api/mobile/notice/search", async (HttpRequest req) =>
            Db.ListOf(Db.Page(Db.Where(Db.List("inbox").Rows(), await Db.BodyAsync(req)).OrderByDescending(i => i.S("date")).ToList(), req).Items));
        app.MapGet("/mobile/api/sys/notice/systemhalt", () => Db.Json(Db.Root["systemHalt"]?.DeepClone()));
        app.MapGet("/mobile/api/sys/server/time", () => Db.Json(JsonValue.Create(Db.Now())));
        app.MapGet("/mobile/api/sys/server/timestamp", () => Db.Json(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()));

        // ---- IUserApi: the user's home quick functions (getbycurruser / save)
        app.MapGet("/mobile/api/mobile/appnavigation/getbycurruser", (HttpContext ctx) => Db.Json(Menus.UserFunctions(ctx.CurrentUser())));
        app.MapPost("/mobile/api/mobile/appnavigation/save", async (HttpContext ctx) =>
        {
            var items = await Db.BodyArrayAsync(ctx.Request);
            var unknown = items.OfType<JsonObject>().Select(i => i.S("funcCode")).FirstOrDefault(c => Menus.Find(c) == null);
            if (unknown != null) return Db.Error(400, "UnknownFunction", $"功能 {unknown} 不存在");
            Menus.SaveUserFunctions(ctx.CurrentUser(), items.OfType<JsonObject>());
            return Db.Json(true);
        });

        // ---- IUserApi: the user's points: the balance (MemberIntegralDto) and the history, newest
        // first (IntegralHistoryQueryCondition: integralOperationType 1 earned, -1 spent, 0 all)
        app.MapGet("/mobile/api/sale/integral/member", (HttpContext ctx) =>
        {
            var user = ctx.CurrentUser();
            var history = IntegralHistory(user);
            var total = history.Where(h => h.L("integral") > 0).Sum(h => h.L("integral"));
            var spent = -history.Where(h => h.L("integral") < 0).Sum(h => h.L("integral"));
            return Db.Json(Db.Obj(("id", user.L("id").ToString()), ("memberId", user.L("id").ToString()), ("memberName", user.S("name")),
                ("memberAccount", user.S("userName")), ("totalIntegral", total), ("consumptionIntegral", spent), ("expireIntegral", 0),
                ("remainIntegral", total - spent)));
        });
        app.MapPost("/mobile/api/sale/integral/_search", (Delegate)(async (HttpContext ctx) =>
            Db.Paged(Db.Page(Db.Where(IntegralHistory(ctx.CurrentUser()), await Db.BodyAsync(ctx.Request))
                .OrderByDescending(h => h.S("operationTime")).ToList(), ctx.Request))));

        // ---- IBaseDataApi: system parameters -> List<Dictionary<string,string>>
        app.MapPost("/mobile/api/basedata/sysparam/query", async (HttpRequest req) => Db.Json(SystemParameters(await Db.BodyAsync(req))));

        // ---- IBaseDataApi lookups over the seeded tables (filter by the body, page by the query)
        Lookup(app, "/mobile/api/basedata/org/lookup", "Org");                              // LookupOrgAsync
        Lookup(app, "/mobile/api/basedata/region/filterlist", "Region");                    // LookupRegionsAsync
        Lookup(app, "/mobile/api/basedata/branch/region", "Region");                        // LookupBranchRegionsAsync
        Lookup(app, "/mobile/api/basedata/register/distributor/lookup", "Distributor");     // LookupDistributorsAsync
        Lookup(app, "/mobile/api/basedata/distributor/list", "Distributor");                // GetDistributorsAsync
        Lookup(app, "/mobile/api/basedata/register/department/lookup", "Department");       // LookupDepartmentsAsync
        app.MapPost("/mobile/api/basedata/register/lovvalue/lookup", async (HttpRequest req) => // LookupLovValuesAsync -> PagedResultDto
            Db.Paged(Db.Page(Db.Where(Db.Table("LovValue").Rows(), await Db.BodyAsync(req)).OrderBy(r => r.L("sort")).ToList(), req)));
        app.MapGet("/mobile/api/basedata/region/city", () =>                                 // GetCitiesAsync
            Db.ListOf(Db.Table("Region").Rows().Where(r => r.L("level") == 2)));
        app.MapGet("/mobile/api/basedata/region/level/{level:int}", (int level, HttpRequest req) => // GetRegionsAsync
            Db.ListOf(Db.Table("Region").Rows().Where(r => r.L("level") == level &&
                (!long.TryParse(req.Q("parentId"), out var parent) || r.L("parentId") == parent))));
        app.MapGet("/mobile/api/basedata/employees/find", (HttpRequest req) =>              // FindDistributorEmployeesAsync
            Db.ListOf(Db.Table("Employee").Rows()
                .Where(e => e.S("companyId") == req.Q("companyId") && e.S("mobilePhone") == req.Q("phone"))
                .Select(e => Db.Obj(("id", e.L("id")), ("code", e.S("code")), ("name", e.S("name")), ("phoneNumber", e.S("mobilePhone"))))));
    }

    static void Lookup(WebApplication app, string path, string table) =>
        app.MapPost(path, async (HttpRequest req) => Db.ListOf(Db.Page(Db.Where(Db.Table(table).Rows(), await Db.BodyAsync(req)), req).Items));

    public static string BaseUrl(HttpRequest req) => $"{req.Scheme}://{req.Host}";

    // ---- agreements ----------------------------------------------------------------------

    static JsonObject Agreement(string identity) =>
        Db.List("agreements").Rows().FirstOrDefault(a => string.Equals(a.S("identity"), identity, StringComparison.OrdinalIgnoreCase));

    static HashSet<long> Signed(JsonObject user) =>
        (user?["signedAgreements"] as JsonArray)?.Select(x => long.Parse(Db.Str(x))).ToHashSet() ?? new HashSet<long>();

    /// <summary>The types (1 privacy, 2 cross-border, ...) of the agreements that must be signed
    /// and that the user has not signed.</summary>
    public static HashSet<long> UnsignedRequiredTypes(JsonObject user)
    {
        var signed = Signed(user);
        return Db.List("agreements").Rows().Where(a => a.B("isNeedSigned") && !signed.Contains(a.L("id"))).Select(a => a.L("type")).ToHashSet();
    }

    /// <summary>The agreements with the user's signing state, as TokenResultDto.PrivacyAgreementList
    /// (PrivacyAgreementDto) or as the agreement lists (PrivacyAgreementInfoDto).</summary>
    public static JsonArray AgreementsOf(JsonObject user, bool forToken, string baseUrl = "")
    {
        var signed = Signed(user);
        return Db.Arr(Db.List("agreements").Rows().Select(a => forToken
            ? Db.Obj(("id", a.L("id")), ("agreementName", a.S("title")), ("agreementVersion", a.S("version")),
                ("agreementIdentity", a.S("identity")), ("agreementType", a.L("type")), ("agreementTypeName", a.S("typeName")),
                ("isSigned", signed.Contains(a.L("id"))), ("isLastest", true), ("isUpdate", false), ("sourceSysType", 32),
                ("description", a.S("description")), ("isNeedSigned", a.B("isNeedSigned")))
            : Db.Obj(("id", a.L("id")), ("userId", user?.L("id") ?? 0), ("agreementId", a.L("id")), ("agreementIdentity", a.S("identity")),
                ("agreementIdentityPathUrl", $"{baseUrl}/files/agreements/{a.S("identity")}.pdf"), ("isSigned", signed.Contains(a.L("id"))),
                ("privacyAgreementName", a.S("title")), ("privacyAgreementVersion", a.S("version")),
                ("agreementType", a.L("type")), ("agreementTypeName", a.S("typeName")), ("isNeedSigned", a.B("isNeedSigned")))));
    }

    static IResult AgreementsOfUser(HttpRequest req, string userName) =>
        Auth.FindUser(Uri.UnescapeDataString(userName ?? "")) is { } user
            ? Db.Json(AgreementsOf(user, false, BaseUrl(req)))
            : Db.Error(400, "UserNotFound", "用户不存在");

    /// <summary>SignPrivacyAgreementParam: the user (UserId, else the signed-in user) signs AgreementIds.</summary>
    static async Task<IResult> Sign(HttpContext ctx)
    {
        var body = await Db.BodyAsync(ctx.Request);
        var user = Auth.Users().FirstOrDefault(u => u.L("id") == body.L("userId")) ?? ctx.CurrentUser();
        if (user == null) return Db.Error(400, "UserNotFound", "用户不存在");
        var known = Db.List("agreements").Rows().Select(a => a.L("id")).ToHashSet();
        var ids = (body["agreementIds"] as JsonArray)?.Select(x => long.Parse(Db.Str(x))).ToList() ?? new List<long>();
        if (ids.Count == 0 || ids.Any(id => !known.Contains(id))) return Db.Error(400, "InvalidAgreement", "协议不存在");
        var signed = Signed(user);
        signed.UnionWith(ids);
        user["signedAgreements"] = new JsonArray(signed.Select(id => (JsonNode)JsonValue.Create(id)).ToArray());
        return Db.Json(true);
    }

    static IResult Revoke(HttpContext ctx)
    {
        if (ctx.CurrentUser() is not { } user) return Db.Error(401, "Unauthorized", "认证已失效");
        user["signedAgreements"] = new JsonArray();
        return Db.Json(true);
    }

    static IResult AgreementUrl(HttpRequest req, string identity) =>
        Agreement(identity) is { } a ? Db.Text($"{BaseUrl(req)}/files/agreements/{a.S("identity")}.pdf") : Db.Error(400, "InvalidAgreement", "协议不存在");

    // ---- notices, parameters -------------------------------------------------------------

    /// <summary>The user's point changes (seed "integralHistory"), as IntegralHistoryQueryResultDto.</summary>
    static List<JsonObject> IntegralHistory(JsonObject user) =>
        Db.List("integralHistory").Rows().Where(h => h.L("memberId") == user.L("id")).Select(h =>
        {
            var row = h.Clone();
            row["integralOperationType"] = h.L("integral") >= 0 ? 1 : -1;
            row["operationType"] = row["integralOperationType"]!.DeepClone();
            row["memberName"] = user.S("name");
            return row;
        }).ToList();

    static async Task<IResult> Notices(HttpRequest req)
    {
        var notices = Db.Where(Db.List("notices").Rows(), await Db.BodyAsync(req));
        if (string.IsNullOrEmpty(req.Q("sort"))) notices = notices.OrderByDescending(n => n.S("publishDate")).ToList();
        return Db.Paged(Db.Page(notices, req));
    }

    /// <summary>SysParamQueryCondition -> one dictionary of KeyName: KeyValue for the company
    /// (rows of company 0 hold the defaults), a distributor's own rows overriding the company's.</summary>
    static JsonArray SystemParameters(JsonObject condition)
    {
        var company = condition.L("companyId");
        var distributors = (condition["distributorIds"] as JsonArray)?.Select(Db.Str).ToHashSet() ?? new HashSet<string>();
        var keys = (condition["keyNames"] as JsonArray)?.Select(Db.Str).ToHashSet(StringComparer.OrdinalIgnoreCase) ?? new HashSet<string>();
        var rows = Db.Table("SysParam").Rows()
            .Where(p => p.L("companyId") == company || p.L("companyId") == 0)
            .Where(p => p.L("distributorId") == 0 || distributors.Contains(p.S("distributorId")))
            .Where(p => keys.Count == 0 || keys.Contains(p.S("keyName")))
            .OrderBy(p => p.L("companyId")).ThenBy(p => p.L("distributorId")).ToList();
        if (rows.Count == 0) return new JsonArray();
        var dictionary = new JsonObject();
        foreach (var row in rows) dictionary[row.S("keyName")] = row.S("keyValue");
        return new JsonArray(dictionary);
    }
}

/// <summary>The app's menu / function tree (seed "menus", written compactly as code, name,
/// identity, functions, children) in the MenuViewDto shape, and the user's home quick functions.</summary>
public static class Menus
{
    const string QuickNavi = "AppNavigation";

    public static JsonArray Tree()
    {
        long id = 0;
        JsonObject Node(JsonObject n, long parentId, int order)
        {
            var menuId = ++id;
            var functions = Db.Arr((n["functions"] as JsonArray)?.OfType<JsonObject>().Select(f => Db.Obj(
                ("id", ++id), ("name", f.S("name")), ("code", f.S("code")), ("type", 2), ("isValid", "1"),
                ("pageId", menuId.ToString()), ("isGranted", f["isGranted"] == null || f.B("isGranted")), ("isDeleted", false))) ?? Enumerable.Empty<JsonObject>());
            var page = Db.Obj(("id", menuId), ("code", n.S("code")), ("name", n.S("name")), ("identity", n.S("identity") ?? n.S("code")),
                ("isValid", true), ("functions", functions), ("isDeleted", false));
            var children = (n["children"] as JsonArray)?.OfType<JsonObject>().Select((c, i) => Node(c, menuId, i)).ToList() ?? new List<JsonObject>();
            var menu = Db.Obj(("id", menuId), ("name", n.S("name")), ("code", n.S("code")), ("identity", n.S("identity") ?? n.S("code")),
                ("pageId", menuId), ("icon", n.S("icon")), ("type", children.Count > 0 ? 1 : 2), ("isValid", true), ("order", order),
                ("pId", parentId), ("isGranted", n["isGranted"] == null || n.B("isGranted")),
                ("pageView", Db.Obj(("page", page), ("children", new JsonArray()))), ("isDeleted", false));
            return Db.Obj(("menu", menu), ("children", Db.Arr(children)));
        }
        return Db.Arr(Db.List("menus").Rows().Select((n, i) => Node(n, 0, i)));
    }

    /// <summary>A node of the quick-navigation group (AppHome / AppNavigation) by code.</summary>
    public static JsonObject Find(string code) =>
        (Db.List("menus").Rows().FirstOrDefault(m => m.S("code") == "AppHome")?["children"] as JsonArray)?.OfType<JsonObject>()
        .FirstOrDefault(m => m.S("code") == QuickNavi)?["children"] is JsonArray quick
            ? quick.OfType<JsonObject>().FirstOrDefault(f => f.S("code") == code) : null;

    static JsonObject Entry(JsonObject user) =>
        Db.List("userFunctions").Rows().FirstOrDefault(e => e.L("userId") == user.L("id"));

    /// <summary>List&lt;CollectionFunctionDto&gt; in the saved order; a user who saved none has the
    /// seeded defaults.</summary>
    public static JsonArray UserFunctions(JsonObject user)
    {
        var items = (Entry(user)?["functions"] as JsonArray ?? Db.List("defaultFunctions")).OfType<JsonObject>();
        return Db.Arr(items.OrderBy(f => f.L("sort")).Select(f => Db.Obj(
            ("id", f.L("id")), ("name", Find(f.S("funcCode"))?.S("name") ?? f.S("funcCode")), ("pageCode", f.S("pageCode") ?? QuickNavi),
            ("funcCode", f.S("funcCode")), ("sort", f.L("sort")), ("modifyTime", f.S("modifyTime") ?? Db.Now()), ("isValid", true),
            ("createUserId", user.L("id")), ("createTime", f.S("createTime") ?? Db.Now()))));
    }

    public static void SaveUserFunctions(JsonObject user, IEnumerable<JsonObject> items)
    {
        var functions = Db.Arr(items.Select(i => Db.Obj(("id", Db.NextId()), ("pageCode", i.S("pageCode")), ("funcCode", i.S("funcCode")),
            ("sort", i.L("sort")), ("createTime", Db.Now()), ("modifyTime", Db.Now()))));
        if (Entry(user) is { } entry) entry["functions"] = functions;
        else Db.List("userFunctions").Add(Db.Obj(("userId", user.L("id")), ("functions", functions)));
    }
}
