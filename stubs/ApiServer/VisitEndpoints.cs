// Stand-in for the app's REST server: the visits, visit plans, attendance, photo uploads and information collection of jobs 6 and 10.
// A visit is a row of the "Visit" table (seeded, or uploaded by the offline sync under its sign-in
// key); what is filled in at the visit (拜访填报, 终端活动) is kept on the same row, so the visit
// lists, the visit history and the plan all read one record.
using System.Text.Json.Nodes;

namespace ApiServer;

public static class VisitEndpoints
{
    /// <summary>Where uploaded pictures are kept (setting "Uploads", default "uploads" beside the server).</summary>
    static string _uploads;

    public static void Map(WebApplication app)
    {
        var folder = app.Configuration["Uploads"] ?? "uploads";
        _uploads = Path.IsPathRooted(folder) ? folder : Path.Combine(AppContext.BaseDirectory, folder);
        DatePlans();

        // IFileApi.UploadImages: a multipart picture (width/height ask for a resized copy, which
        // is the same file here) -> CustomerImageResultDto. The file's name is its key (the app
        // names offline photos by the key it queued them under), its address /files/images/<key>.
        app.MapPost("/mobile/api/importexport/file/upload/image", async (HttpRequest req) =>
        {
            var file = req.HasFormContentType ? (await req.ReadFormAsync()).Files.FirstOrDefault() : null;
            if (file == null || file.Length == 0) return Db.Error(400, "FileRequired", "请选择要上传的图片");
            var name = Path.GetFileName(file.FileName);
            if (string.IsNullOrWhiteSpace(name)) name = $"{Guid.NewGuid():N}.jpg";
            Directory.CreateDirectory(_uploads);
            await using (var target = File.Create(Path.Combine(_uploads, name)))
                await file.CopyToAsync(target);
            var url = ImageUrl(req, name);
            return Db.Json(Db.Obj(("name", name), ("size", file.Length), ("extensionName", Path.GetExtension(name)),
                ("relativePath", $"/files/images/{name}"), ("fullPath", $"/files/images/{name}"), ("fullUrl", url),
                ("resizeFullUrl", url), ("photoKey", name)));
        });
        app.MapGet("/files/images/{name}", (string name) =>
        {
            var path = Path.Combine(_uploads, Path.GetFileName(name));
            return File.Exists(path) ? Results.File(path, "image/jpeg") : Results.NotFound();
        });

        // ---- employees: IBaseDataApi.LookupEmployeeAsync and ICustomerApi.RequestSalesman (the
        // pickers of the visit plan and others) -> the employees of the user's company
        app.MapPost("/mobile/api/basedata/employees/lookup", async (HttpContext ctx) =>
        {
            var company = ctx.CurrentUser().L("companyId");
            var rows = Db.Table("Employee").Rows().Where(e => company == 0 || e.L("companyId") == company);
            return Db.ListOf(Db.Page(Db.Where(rows, await Db.BodyAsync(ctx.Request)), ctx.Request).Items);
        });

        // ---- sign-in records (IVisitApi.SearchSignInsAsync, the visit plan's 实际拜访 and the
        // visit history) and the days with visits (GetVisitDateAsync); the same for high-seas,
        // subsidiary and N-class customers
        foreach (var (prefix, kind) in Kinds)
        {
            app.MapPost($"/mobile/api/basedata/{prefix}/_search/signin", async (HttpContext ctx) =>
            {
                var rows = Filter(Visits(kind), await Db.BodyAsync(ctx.Request)).OrderByDescending(v => v.S("signInTime")).ToList();
                return Db.ListOf(Db.Page(rows, ctx.Request).Items.Select(v => SignIn(v, ctx.Request)));
            });
            app.MapPost($"/mobile/api/basedata/{prefix}/get/visitdate", (Delegate)(async (HttpContext ctx) =>
                Db.Json(new JsonArray(Filter(Visits(kind), await Db.BodyAsync(ctx.Request))
                    .Select(v => Date(v, "signInTime")?.Date).Where(d => d != null).Distinct().OrderBy(d => d)
                    .Select(d => (JsonNode)JsonValue.Create(d.Value.ToString("yyyy-MM-ddTHH:mm:ss"))).ToArray()))));
        }

        // ---- the visit lists of 拜访查看 (one summary a visit) and the records of a visit
        app.MapPost("/mobile/api/basedata/mobilevisit/_mobile/_search/signin", (Delegate)((HttpContext ctx) => SummariesAsync(ctx, "terminal")));
        app.MapPost("/mobile/api/basedata/ncustomermobilevisit/_mobile/_search/signin", (Delegate)((HttpContext ctx) => SummariesAsync(ctx, "dalvitor")));
        app.MapPost("/mobile/api/basedata/subsidiaryvisit/_mobile/_search/signin", (Delegate)((HttpContext ctx) => SummariesAsync(ctx, "subsidiary")));
        app.MapPost("/mobile/api/basedata/custpoolvisit/_mobile/_search/signin", (Delegate)((HttpContext ctx) => SummariesAsync(ctx, "custpool")));
        // the last sign-in of a subsidiary or high-seas customer (IVisitApi.QuerySubsidiaryCustomerLastSignAsync,
        // QueryHighSeasLastSignAsync): the latest of the visits the condition asks for, none when there is none
        app.MapPost("/mobile/api/basedata/subsidiaryvisit/_search/lastsignin", (Delegate)((HttpContext ctx) => LastSignInAsync(ctx, "subsidiary")));
        app.MapPost("/mobile/api/basedata/custpoolvisit/_search/lastsignin", (Delegate)((HttpContext ctx) => LastSignInAsync(ctx, "custpool")));
        app.MapPost("/mobile/api/basedata/kacustvisit/_mobile/_search", async (HttpContext ctx) =>
        {
            var condition = await Db.BodyAsync(ctx.Request);
            var rows = Filter(Visits("ka"), condition).OrderByDescending(v => v.S("signInTime")).ToList();
            var page = Db.Page(rows, ctx.Request);
            return Db.Json(Db.Obj(("totalCount", page.Total), ("items", Db.Arr(page.Items.Select(v => Summary(v, ctx.Request))))));
        });
        app.MapPost("/mobile/api/basedata/mobilevisit/visit/_search", (Delegate)((HttpContext ctx) => RecordsAsync(ctx, "terminal")));
        app.MapPost("/mobile/api/basedata/ncustomermobilevisit/visit/_search", (Delegate)((HttpContext ctx) => RecordsAsync(ctx, "dalvitor")));
        app.MapPost("/mobile/api/basedata/subsidiaryvisit/visit/_search", (Delegate)((HttpContext ctx) => RecordsAsync(ctx, "subsidiary")));

        // ---- 拜访填报 and 终端活动 at a signed-in visit (ICustomerApi.CreateCkaVisitAsync /
        // CreateClientActiveAsync share the route; VisitType 2 is an activity), their update and
        // the record of a customer's visit (type 1 visit, 2 activity; signinKey names the visit)
        app.MapPost("/mobile/api/basedata/mobilevisit/visit", async (HttpContext ctx) =>
        {
            var body = await Db.BodyAsync(ctx.Request);
            if (body.L("custId") == 0) return Db.Error(400, "CustomerRequired", "缺少客户");
            var visit = VisitOfKey(body.S("signinKey"), body.L("custId"), ctx.CurrentUser());
            if (visit == null) return Db.Error(400, "NotSignedIn", "请先签到");
            return FillIn(visit, body, ctx);
        });
        app.MapPut("/mobile/api/basedata/mobilevisit/visit/{id:long}", async (HttpContext ctx, long id) =>
        {
            var visit = Db.Table("Visit").Rows().FirstOrDefault(v => v.L("id") == id);
            return visit == null ? Db.Error(400, "VisitNotFound", "拜访记录不存在") : FillIn(visit, await Db.BodyAsync(ctx.Request), ctx);
        });
        app.MapGet("/mobile/api/basedata/mobilevisit/visitcust/{custId:long}/{type:int}", (HttpContext ctx, long custId, int type) =>
        {
            // The visit of the sign-in key, else the user's visits there today
            var key = ctx.Request.Q("signinKey");
            var user = ctx.CurrentUser();
            var visit = Visits("terminal").Where(v => v.L("custId") == custId && (string.IsNullOrEmpty(key)
                    ? v.L("empId") == user.L("employeeId") && Date(v, "signInTime")?.Date == DateTime.Today : v.S("signInKey") == key))
                .Where(v => !string.IsNullOrEmpty(v.S(type == 2 ? "activityDescribe" : "visitDescribe")))
                .OrderByDescending(v => v.S("signInTime")).FirstOrDefault();
            return Db.Json(visit == null ? null : Record(visit, ctx.Request));
        });

        // ICustomerApi.CreateReplyForCKAVisitOrActiveAsync: a reply to a visit (VisitType 1) or
        // an activity (2), or to another reply (PId) -> VisitOrActiveReply
        app.MapPost("/mobile/api/basedata/mobilevisitreply", async (HttpContext ctx) =>
        {
            var body = await Db.BodyAsync(ctx.Request);
            if (string.IsNullOrWhiteSpace(body.S("content"))) return Db.Error(400, "ContentRequired", "请输入回复内容");
            if (Db.Table("Visit").Rows().All(v => v.L("id") != body.L("visitId"))) return Db.Error(400, "VisitNotFound", "拜访记录不存在");
            var user = ctx.CurrentUser();
            var to = Db.List("users").Rows().FirstOrDefault(u => u.L("id") == body.L("toUserId"));
            var reply = Db.Obj(("id", Db.NextId()), ("visitId", body.L("visitId")), ("visitType", body.L("visitType")), ("pId", body.L("pId")),
                ("replyFromUserId", user.L("id")), ("replyFrom", user.S("name")), ("replyToUserId", body.L("toUserId")), ("replyTo", to?.S("name")),
                ("replyContent", body.S("content")), ("detailId", body.L("visitId")), ("detailType", body.L("visitType")), ("createTime", Db.Now()));
            Db.List("visitReplies").Add(reply);
            return Db.Json(reply);
        });

        // IVisitApi.QueryTerminalActiveTypesAsync: the activity types of the channels asked for
        app.MapPost("/mobile/api/basedata/activetypeconfig/lookup", async (HttpContext ctx) =>
        {
            var condition = await Db.BodyAsync(ctx.Request);
            var channels = (condition["channelTypeIds"] as JsonArray)?.Select(Db.Str).ToHashSet() ?? new HashSet<string>();
            var rows = Db.Table("ActiveTypeConfig").Rows().Where(t => t.B("isValid"))
                .Where(t => channels.Count == 0 || (t["channelTypeIds"] as JsonArray)?.Any(c => channels.Contains(Db.Str(c))) == true);
            return Db.ListOf(Db.Page(rows.ToList(), ctx.Request).Items);
        });

        // ---- the visit plan: IVisitApi.VisitPlanListAsync -> the planned customers of the
        // employees on the day asked for, with the visit made there that day
        app.MapPost("/mobile/api/mobile/visitplan/preview", async (HttpContext ctx) =>
        {
            var condition = await Db.BodyAsync(ctx.Request);
            var employees = (condition["employeeIds"] as JsonArray)?.Select(x => long.Parse(Db.Str(x))).Where(x => x > 0).ToHashSet() ?? new HashSet<long>();
            if (employees.Count == 0) employees.Add(ctx.CurrentUser().L("employeeId"));
            var day = (Date(condition, "visitDayBegin") ?? DateTime.Today).Date;
            return Db.ListOf(Db.Table("VisitPlanSchedule").Rows()
                .Where(p => !p.B("isDeleted") && employees.Contains(p.L("empId")) && Date(p, "visitDay")?.Date == day)
                .OrderBy(p => p.L("orderbyNo")).Select(p => PlanItem(p, ctx.Request)));
        });

        // ---- attendance: IVisitApi.PunchTimeAsync (a type, and photos unless on vacation) and
        // GetCheckAttendanceInfoAsync (today's check-ins of the user, newest first)
        app.MapPost("/mobile/api/sfa/checkin", async (HttpContext ctx) =>
        {
            var body = await Db.BodyAsync(ctx.Request);
            var type = body.L("type");
            if (!CheckInTypes.ContainsKey(type)) return Db.Error(400, "TypeRequired", "请选择打卡类型");
            var photos = (body["photos"] as JsonArray)?.Select(Db.Str).Where(p => !string.IsNullOrEmpty(p)).ToList() ?? new List<string>();
            if (photos.Count == 0 && type != 3) return Db.Error(400, "PhotoRequired", "请拍照");
            var user = ctx.CurrentUser();
            Db.List("checkIns").Add(Db.Obj(("id", Db.NextId()), ("userId", user.L("id")), ("empId", user.L("employeeId")), ("type", type),
                ("remark", body.S("remark")), ("photos", Db.Arr(photos.Select(p => (JsonNode)JsonValue.Create(p)))),
                ("longitude", body["longitude"]?.DeepClone()), ("latitude", body["latitude"]?.DeepClone()),
                ("locationName", body.S("locationName")), ("address", body.S("address")), ("createTime", Db.Now())));
            return Db.Json(true);
        });
        app.MapGet("/mobile/api/sfa/checkin/todaylist", (HttpContext ctx) =>
        {
            var user = ctx.CurrentUser();
            return Db.ListOf(Db.List("checkIns").Rows()
                .Where(c => c.L("userId") == user.L("id") && Date(c, "createTime")?.Date == DateTime.Today)
                .OrderByDescending(c => c.S("createTime")).Select(c =>
                {
                    var time = Date(c, "createTime") ?? DateTime.Now;
                    return Db.Obj(("type", c.L("type")), ("typeName", CheckInTypes[c.L("type")]), ("date", time.Date.ToString("yyyy-MM-ddTHH:mm:ss")),
                        ("startTime", time.ToString("HH:mm:ss")), ("endTime", time.ToString("HH:mm:ss")), ("address", c.S("address")),
                        ("remark", c.S("remark")), ("createTime", time.ToString("yyyy-MM-dd HH:mm:ss")),
                        ("photos", Db.Arr((c["photos"] as JsonArray ?? new JsonArray()).Select(p => (JsonNode)Db.Obj(("photoFullPath", ImageUrl(ctx.Request, Db.Str(p))))))));
                }));
        });

        // ---- information collection: the questionnaire records (采集记录), a questionnaire's
        // design and a record's answers; the sales standards checked (历史) and one of them
        app.MapPost("/mobile/api/sfa/Questionnaire/record/search", async (HttpContext ctx) =>
        {
            var condition = await Db.BodyAsync(ctx.Request);
            var customers = (condition["custIds"] as JsonArray)?.Select(x => long.Parse(Db.Str(x))).Where(x => x > 0).ToHashSet() ?? new HashSet<long>();
            var user = ctx.CurrentUser();
            var rows = Db.Table("QuestionnaireSubmitRecord").Rows()
                .Where(r => customers.Count > 0 ? customers.Contains(r.L("custId")) || customers.Contains(r.L("standardCustId")) : r.L("createUserId") == user.L("id"))
                .OrderByDescending(r => r.S("createTime")).ToList();
            return Db.Paged(PageOf(rows, condition, r =>
            {
                var questionnaire = Db.Table("Questionnaire").Rows().FirstOrDefault(q => q.L("id") == r.L("questionnaireId"));
                return Db.Obj(("id", r.L("questionnaireId")), ("title", questionnaire?.S("title") ?? r.S("customerName")),
                    ("effectiveEndDate", questionnaire?.S("effectiveEndDate")), ("lastWriteDate", r.S("createTime")),
                    ("recordId", r.L("id")), ("remark", r.S("customerName")));
            }));
        });
        app.MapGet("/mobile/api/sfa/questionnaire/{id:long}", (long id) =>
            Db.Table("Questionnaire").Rows().FirstOrDefault(q => q.L("id") == id) is { } q ? Db.Json(Design(q)) : Db.Error(400, "QuestionnaireNotFound", "问卷不存在"));
        app.MapGet("/mobile/api/sfa/questionnaire/submit/{id:long}", (long id) =>
        {
            var record = Db.Table("QuestionnaireSubmitRecord").Rows().FirstOrDefault(r => r.L("id") == id);
            if (record == null) return Db.Error(400, "RecordNotFound", "记录不存在");
            var dto = record.Clone();
            dto["answerInfoDtos"] = record["answers"]?.DeepClone();
            dto.Remove("answers");
            return Db.Json(dto);
        });
        app.MapPost("/mobile/api/mobile/salestandard/check/search", async (HttpContext ctx) =>
        {
            var condition = await Db.BodyAsync(ctx.Request);
            var customers = (condition["stdCustIds"] as JsonArray)?.Select(x => long.Parse(Db.Str(x))).ToHashSet() ?? new HashSet<long>();
            var rows = Db.Table("SaleStandardCheck").Rows()
                .Where(r => customers.Count == 0 || customers.Contains(r.L("standardCustomerId")))
                .OrderByDescending(r => r.S("checkTime")).ToList();
            return Db.Paged(PageOf(rows, condition, r =>
            {
                var standard = Db.Table("SaleStandard").Rows().FirstOrDefault(s => s.L("saleStandardId") == r.L("standardId"));
                return Db.Obj(("id", standard?.L("id") ?? 0), ("name", standard?.S("saleStandardName") ?? r.S("saleStandardCode")),
                    ("lastCheckTime", r.S("checkTime")), ("mmpKey", r.S("mmpKey")), ("mmpKeySNO", r.S("mmpKeySNO")),
                    ("saleStandardId", r.L("standardId")), ("standardType", standard?.L("standardType") ?? 1),
                    ("collectType", standard?.L("collectType") ?? 1), ("remark", r.S("customerName")));
            }));
        });
        app.MapPost("/mobile/api/mobile/salestandard/check/commitdetail", async (HttpContext ctx) =>
        {
            var condition = await Db.BodyAsync(ctx.Request);
            var row = Db.Table("SaleStandardCheck").Rows().FirstOrDefault(r => r.S("mmpKey") == condition.S("mmpKey"));
            return Db.Json(PhotoAddresses(row?["commit"]?.DeepClone(), ctx.Request, false));
        });
        app.MapGet("/mobile/api/mobile/salestandard/{id:long}", (long id) =>
            Db.Table("SaleStandard").Rows().FirstOrDefault(s => s.L("id") == id) is { } s ? Db.Json(SaleStandard(s)) : Db.Error(400, "SaleStandardNotFound", "销售标准不存在"));

        // ---- photo inspection: the shops' activities whose photos are checked (Status 2: under
        // way, 3: ended; IsCheck: photo-checked already), filtered as the 筛选 page asks, and the
        // channels that have such activities (its 渠道 filter)
        app.MapPost("/mobile/api/mobile/activitycheck/photocheck/search", async (HttpContext ctx) =>
        {
            var condition = await Db.BodyAsync(ctx.Request);
            var rows = PhotoChecks().Where(p => p.B("isCheck") == condition.B("isCheck") && (condition.L("status") == 0 || p.L("status") == condition.L("status")));
            var begin = Date(condition, "beginDate");
            var end = Date(condition, "endDate");
            if (begin > DateTime.MinValue) rows = rows.Where(p => Date(p, "endDate") >= begin);
            if (end > DateTime.MinValue) rows = rows.Where(p => Date(p, "beginDate") <= UpTo(end.Value));
            var filter = new JsonObject(Db.NodeOptions);
            foreach (var key in new[] { "branchId", "custChannelTypeId", "custTypeId", "custName", "custSystemId", "prodLineId" })
                if (condition[key] != null) filter[key] = condition[key]!.DeepClone();
            var list = Db.Where(rows, filter).Where(p => string.IsNullOrEmpty(condition.S("regionFullPath")) || p.S("regionFullPath")?.StartsWith(condition.S("regionFullPath")) == true)
                .Where(p => string.IsNullOrEmpty(condition.S("saleTheme")) || p.S("activityName")?.Contains(condition.S("saleTheme")) == true)
                .OrderByDescending(p => p.S("beginDate")).ToList();
            return Db.Paged(PageOf(list, condition, p => p));
        });
        app.MapPost("/mobile/api/basedata/customerchanneltype/workablelookup", async (HttpContext ctx) =>
        {
            var condition = await Db.BodyAsync(ctx.Request);
            var channels = PhotoChecks().Select(p => p.L("custChannelTypeId")).ToHashSet();
            return Db.ListOf(Db.Table("CustomerChannelType").Rows()
                .Where(c => channels.Contains(c.L("id")) && (condition.L("bussLineId") == 0 || c.L("bussLineId") == 0 || c.L("bussLineId") == condition.L("bussLineId")))
                .Select(c => Db.Obj(("id", c.L("id")), ("code", c.S("code")), ("name", c.S("name")), ("isValid", c.B("isValid")),
                    ("bussLineId", c.L("bussLineId")), ("bussLineCode", c.S("bussLineCode")), ("bussLineName", c.S("bussLineName")))));
        });

        // ICustomerApi.GetStandardCustomerAsync: the customer an inspected check belongs to
        app.MapGet("/mobile/api/basedata/standardcustomer/{id:long}", (long id) =>
        {
            if (Customer(id) is not { } c) return Db.Error(400, "CustomerNotFound", "客户不存在");
            var dto = c.Clone();
            dto["standardCustomerId"] = c.L("stdCustId") > 0 ? c.L("stdCustId") : id;
            dto["standardCustomerChannelId"] = c.L("custChannelTypeId");
            dto["channelTypeId"] = c.L("custChannelTypeId");
            dto["standardCustomerChannel"] = NameOf("CustomerChannelType", c.L("custChannelTypeId"));
            dto["standardCustomerTypeId"] = c.L("custTypeId");
            dto["standardCustomerType"] = NameOf("CustomerType", c.L("custTypeId"));
            dto["region"] = c.S("regionFullName");
            dto["addressInfo"] = Db.Obj(("address", c.S("address")), ("longitude", c["longitude"]?.DeepClone()), ("latitude", c["latitude"]?.DeepClone()));
            return Db.Json(dto);
        });
    }

    /// <summary>A sales standard answer as its detail gives it back: the photo lists ("...PhotoUrls"),
    /// kept as the archive keys the app sent, hold the pictures' addresses.</summary>
    static JsonNode PhotoAddresses(JsonNode node, HttpRequest req, bool photos) => node switch
    {
        JsonObject o => new JsonObject(o.Select(p => KeyValuePair.Create(p.Key,
            PhotoAddresses(p.Value?.DeepClone(), req, p.Key.EndsWith("PhotoUrls", StringComparison.OrdinalIgnoreCase))))),
        JsonArray a => new JsonArray(a.Select(x => PhotoAddresses(x?.DeepClone(), req, photos)).ToArray()),
        JsonValue v when photos => JsonValue.Create(ImageUrl(req, Db.Str(v))),
        _ => node
    };

    /// <summary>The address of an uploaded picture by its key (a full address stays as it is).</summary>
    public static string ImageUrl(HttpRequest req, string key) =>
        string.IsNullOrEmpty(key) || key.StartsWith("http", StringComparison.OrdinalIgnoreCase) ? key
            : $"{AppEndpoints.BaseUrl(req)}/files/images/{Uri.EscapeDataString(Path.GetFileName(key))}";

    // ---- visits ------------------------------------------------------------------------

    /// <summary>The visit routes by kind of customer: terminal (the offline upload), N-class,
    /// high-seas (customer pool) and subsidiary customers.</summary>
    static readonly (string Prefix, string Kind)[] Kinds =
        { ("mobilevisit", "terminal"), ("ncustomermobilevisit", "dalvitor"), ("custpoolvisit", "custpool"), ("subsidiaryvisit", "subsidiary") };

    static readonly Dictionary<long, string> CheckInTypes = new() { [1] = "开会", [2] = "外场活动", [3] = "休假", [4] = "门店拜访" };

    static IEnumerable<JsonObject> Visits(string kind) =>
        Db.Table("Visit").Rows().Where(v => (v.S("visitKind") ?? "terminal") == kind && (v["isValid"] == null || v.B("isValid")));

    static DateTime? Date(JsonObject o, string name) => DateTime.TryParse(o?.S(name), out var d) ? d : null;

    /// <summary>An upper bound given as a bare date takes in that whole day.</summary>
    static DateTime UpTo(DateTime to) => to.TimeOfDay == TimeSpan.Zero ? to.AddDays(1).AddTicks(-1) : to;

    static JsonObject Customer(long id) => Db.Table("Customer").Rows().FirstOrDefault(c => c.L("id") == id);

    static JsonObject Employee(long id) => Db.Table("Employee").Rows().FirstOrDefault(e => e.L("id") == id);

    static JsonObject UserOfEmployee(long empId) => Db.List("users").Rows().FirstOrDefault(u => u.L("employeeId") == empId);

    static string NameOf(string table, long id) => Db.Table(table).Rows().FirstOrDefault(r => r.L("id") == id)?.S("name");

    static HashSet<long> Ids(JsonObject condition, string name) =>
        (condition[name] as JsonArray)?.Select(x => long.TryParse(Db.Str(x), out var v) ? v : 0).Where(v => v > 0).ToHashSet() ?? new HashSet<long>();

    /// <summary>
    /// The visits a condition asks for, whichever of the app's visit conditions it is: ids,
    /// customers, employees, branches, the sign-in and sign-out periods (a bare end date takes in
    /// its day), the visit day, auto sign-out, key person, replies, and a customer or employee name.
    /// </summary>
    static IEnumerable<JsonObject> Filter(IEnumerable<JsonObject> rows, JsonObject c)
    {
        var ids = Ids(c, "ids");
        if (c.L("id") > 0) ids.Add(c.L("id"));
        var customers = Ids(c, "custIds");
        var employees = Ids(c, "empIds");
        var branches = Ids(c, "branchIds");
        if (ids.Count > 0) rows = rows.Where(v => ids.Contains(v.L("id")));
        if (customers.Count > 0) rows = rows.Where(v => customers.Contains(v.L("custId")));
        if (employees.Count > 0) rows = rows.Where(v => employees.Contains(v.L("empId")));
        if (branches.Count > 0) rows = rows.Where(v => branches.Contains(Customer(v.L("custId"))?.L("branchId") ?? 0));
        if (c.L("createUserId") > 0) rows = rows.Where(v => v.L("createUserId") == c.L("createUserId"));
        foreach (var (field, from, to) in new[] { ("signInTime", "signInTimeBegin", "signInTimeTo"), ("signOutTime", "signOutTimeBegin", "signOutTimeTo"),
                     ("signInTime", "visitTimeBegin", "visitTimeEnd") })
        {
            if (Date(c, from) is { } begin) rows = rows.Where(v => Date(v, field) >= begin);
            if (Date(c, to) is { } end) rows = rows.Where(v => Date(v, field) <= UpTo(end));
        }
        foreach (var day in new[] { "visitDate", "visitTime" })
            if (Date(c, day) is { } date) rows = rows.Where(v => Date(v, "signInTime")?.Date == date.Date);
        if (c["isAutoSignOut"] is JsonValue auto && bool.TryParse(Db.Str(auto), out var isAuto)) rows = rows.Where(v => v.B("isAutoSignOut") == isAuto);
        if (c["isCrux"] is JsonValue crux && bool.TryParse(Db.Str(crux), out var isCrux)) rows = rows.Where(v => v.B("isCrux") == isCrux);
        // VisitReplyStatus: 1 replied, 2 not replied
        if (c.L("replyStatus") is 1 or 2) rows = rows.Where(v => (Replies(v.L("id")).Count > 0) == (c.L("replyStatus") == 1));
        var word = c.S("custNameOrEmpName") ?? c.S("codeName");
        if (!string.IsNullOrWhiteSpace(word))
            rows = rows.Where(v => new[] { Customer(v.L("custId"))?.S("name"), Customer(v.L("custId"))?.S("code"), Employee(v.L("empId"))?.S("name") }
                .Any(s => s?.Contains(word.Trim(), StringComparison.OrdinalIgnoreCase) == true));
        return rows;
    }

    static List<JsonObject> Replies(long visitId) => Db.List("visitReplies").Rows().Where(r => r.L("visitId") == visitId).ToList();

    /// <summary>The photos kept on a visit ("signInPhotoes" ...: the JSON text the offline upload
    /// keeps, as VisitEntity does) with their addresses.</summary>
    static List<JsonObject> Photos(JsonObject visit, string field, HttpRequest req)
    {
        var text = visit.S(field);
        var list = string.IsNullOrEmpty(text) ? null : JsonNode.Parse(text, Db.NodeOptions) as JsonArray;
        return list?.OfType<JsonObject>().Select(p =>
        {
            var key = p.S("photoPath") ?? p.S("fileName") ?? p.S("photoKey");
            var photo = Db.Obj(("id", p.L("id")), ("visitId", visit.L("id")), ("mobileVisitSignInId", visit.L("id")), ("custId", visit.L("custId")),
                ("empId", visit.L("empId")), ("photoPath", key), ("photoKey", key), ("remark", p.S("remark")));
            photo["photoPathUrl"] = ImageUrl(req, p.S("photoPathUrl") ?? key);
            photo["photoUrl"] = ImageUrl(req, p.S("photoPathUrl") ?? key);
            return photo;
        }).ToList() ?? new List<JsonObject>();
    }

    /// <summary>Minutes between sign-in and sign-out, 0 while the visit is open.</summary>
    static double Minutes(JsonObject v) =>
        Date(v, "signInTime") is { } a && Date(v, "signOutTime") is { } b && b > a ? Math.Round((b - a).TotalMinutes) : 0;

    static string SignOutTime(JsonObject v) => Date(v, "signOutTime") is { } b && b > (Date(v, "signInTime") ?? DateTime.MaxValue) ? v.S("signOutTime") : null;

    /// <summary>The customer and employee members every visit answer shares.</summary>
    static JsonObject Common(JsonObject v, HttpRequest req)
    {
        var customer = Customer(v.L("custId"));
        var employee = Employee(v.L("empId"));
        var user = UserOfEmployee(v.L("empId"));
        return Db.Obj(("id", v.L("id")), ("custId", v.L("custId")), ("custName", customer?.S("name") ?? v.S("custName")), ("custCode", customer?.S("code")),
            ("custAddr", customer?.S("address")), ("cityId", customer?.L("regionId") ?? 0), ("cityName", customer?.S("regionFullName")),
            ("fullCityId", customer?.S("regionFullPath")), ("fullCityName", customer?.S("regionFullName")),
            ("branchId", customer?.L("branchId") ?? 0), ("branchName", NameOf("Branch", customer?.L("branchId") ?? 0)),
            ("custChannelTypeId", customer?.L("custChannelTypeId") ?? 0), ("custChannelTypeName", NameOf("CustomerChannelType", customer?.L("custChannelTypeId") ?? 0)),
            ("custTypeId", customer?.L("custTypeId") ?? 0), ("custTypeName", NameOf("CustomerType", customer?.L("custTypeId") ?? 0)),
            ("custPhotoUrl", ImageUrl(req, customer?.S("photoKey"))),
            ("empId", v.L("empId")), ("empName", employee?.S("name")), ("empCode", employee?.S("code")),
            ("visitTime", Minutes(v)), ("visitDate", (Date(v, "signInTime") ?? DateTime.Today).Date.ToString("yyyy-MM-ddTHH:mm:ss")),
            ("signInTime", v.S("signInTime")), ("signOutTime", SignOutTime(v)), ("isAutoSignOut", v.B("isAutoSignOut")),
            ("respondentName", v.S("respondentName")), ("respondentRole", v.S("respondentRole")), ("isCrux", v.B("isCrux")), ("isValid", true),
            ("createUserId", v.L("createUserId") == 0 ? user?.L("id") ?? 0 : v.L("createUserId")), ("createUserName", employee?.S("name") ?? user?.S("name")),
            ("createTime", v.S("createTime") ?? v.S("signInTime")), ("modifyTime", v.S("modifyTime")), ("modifyUserName", employee?.S("name")));
    }

    /// <summary>SignInQueryRetDto (and MobileVisitSignInRetDto): the sign-in, the sign-out and their photos.</summary>
    static JsonObject SignIn(JsonObject v, HttpRequest req)
    {
        var o = Common(v, req);
        foreach (var key in new[] { "signInLatitude", "signInLongitude", "signOutLatitude", "signOutLongitude" })
            o[key] = double.TryParse(v.S(key), out var d) ? d : 0;
        foreach (var key in new[] { "signInRemark", "signInLocation", "signInAddr", "signOutRemark", "signOutLocation", "signOutAddr", "nextVisitInform", "signInKey", "partner",
                     "visitDescribe", "activityDescribe", "nextVisitTime" })
            o[key] = v.S(key);
        o["remark"] = v.S("signInRemark");
        o["moveVisitSignInPhotoes"] = Db.Arr(Photos(v, "signInPhotoes", req).Concat(Photos(v, "signOutPhotoes", req)));
        return o;
    }

    /// <summary>A visit summary of the 拜访查看 lists, with its reply and photo counts.</summary>
    static JsonObject Summary(JsonObject v, HttpRequest req)
    {
        var o = SignIn(v, req);
        var replies = Replies(v.L("id"));
        o["visitReplyCount"] = replies.Count(r => r.L("visitType") != 2);
        o["activityReplyCount"] = replies.Count(r => r.L("visitType") == 2);
        o["activityPhotoCount"] = Photos(v, "activityPhotos", req).Count;
        o["visitPhotoCount"] = Photos(v, "visitPhotos", req).Count;
        o["visitPhotos"] = Db.Arr(Photos(v, "visitPhotos", req));
        o["activityPhotos"] = Db.Arr(Photos(v, "activityPhotos", req));
        o["visitTime"] = v.S("visitKind") == "ka" ? v.S("signInTime") : JsonValue.Create(Minutes(v));
        return o;
    }

    static async Task<IResult> SummariesAsync(HttpContext ctx, string kind)
    {
        var rows = Filter(Visits(kind), await Db.BodyAsync(ctx.Request)).OrderByDescending(v => v.S("signInTime")).ToList();
        return Db.ListOf(Db.Page(rows, ctx.Request).Items.Select(v => Summary(v, ctx.Request)));
    }

    static async Task<IResult> LastSignInAsync(HttpContext ctx, string kind)
    {
        var last = Filter(Visits(kind), await Db.BodyAsync(ctx.Request)).OrderByDescending(v => v.S("signInTime")).FirstOrDefault();
        return Db.Json(last == null ? null : SignIn(last, ctx.Request));
    }

    /// <summary>CKAVisitOrActionResultDto: what was filled in at a visit, with the replies to it.</summary>
    static JsonObject Record(JsonObject v, HttpRequest req)
    {
        var o = Common(v, req);
        o["visitTime"] = v.S("signInTime");
        foreach (var key in new[] { "visitDescribe", "activityDescribe", "nextVisitTime", "complaintContent" })
            o[key] = v.S(key);
        foreach (var key in new[] { "oil", "rice", "dailyChemicals", "sauce", "cost", "activeTypeConfigId" })
            o[key] = v[key]?.DeepClone();
        o["isWirteSaleData"] = v.B("isWirteSaleData");
        o["hasComplaint"] = v.B("hasComplaint");
        o["orgId"] = Employee(v.L("empId"))?.L("orgId") ?? 0;
        o["orgName"] = NameOf("Org", o.L("orgId"));
        o["mobileVisitPhotos"] = Db.Arr(Photos(v, "activityPhotos", req));
        o["visitPhotos"] = Db.Arr(Photos(v, "visitPhotos", req));
        var replies = Replies(v.L("id"));
        o["visitReplyCount"] = replies.Count(r => r.L("visitType") != 2);
        o["activityReplyCount"] = replies.Count(r => r.L("visitType") == 2);
        o["mobileVisitReplys"] = Db.Arr(replies.Where(r => r.L("visitType") != 2));
        o["mobileActivityReplys"] = Db.Arr(replies.Where(r => r.L("visitType") == 2));
        return o;
    }

    static async Task<IResult> RecordsAsync(HttpContext ctx, string kind)
    {
        var condition = await Db.BodyAsync(ctx.Request);
        var type = condition.L("visitType");
        var rows = Filter(Visits(kind), condition)
            .Where(v => (type != 2 && !string.IsNullOrEmpty(v.S("visitDescribe"))) || (type != 1 && !string.IsNullOrEmpty(v.S("activityDescribe"))))
            .OrderByDescending(v => v.S("signInTime")).ToList();
        var page = Db.Page(rows, ctx.Request);
        return Db.Json(Db.Obj(("totalCount", page.Total), ("items", Db.Arr(page.Items.Select(v => kind == "subsidiary" ? SubsidiaryRecord(v, ctx.Request) : Record(v, ctx.Request))))));
    }

    /// <summary>SubsidiaryCustomerVisitOrActiveResultDto: the record with its photos and replies under
    /// the subsidiary names (SubsidiaryVisitPhotos, SubsidiaryVisitReplys, SubsidiaryActivityReplys),
    /// each reply under the names VisitOrActiveReply reads (CreateUserName, ToUserName, Content ...).</summary>
    static JsonObject SubsidiaryRecord(JsonObject v, HttpRequest req)
    {
        var o = Record(v, req);
        static JsonObject Reply(JsonObject r) => Db.Obj(("id", r.L("id")), ("visitId", r.L("visitId")), ("visitType", r.L("visitType")), ("pId", r.L("pId")),
            ("createUserId", r.L("replyFromUserId")), ("createUserName", r.S("replyFrom")), ("toUserId", r.L("replyToUserId")), ("toUserName", r.S("replyTo")),
            ("content", r.S("replyContent")), ("createTime", r.S("createTime")));
        var replies = Replies(v.L("id"));
        o["subsidiaryVisitPhotos"] = o["mobileVisitPhotos"]?.DeepClone();
        o["subsidiaryVisitReplys"] = Db.Arr(replies.Where(r => r.L("visitType") != 2).Select(Reply));
        o["subsidiaryActivityReplys"] = Db.Arr(replies.Where(r => r.L("visitType") == 2).Select(Reply));
        foreach (var key in new[] { "mobileVisitPhotos", "mobileVisitReplys", "mobileActivityReplys" })
            o.Remove(key);
        return o;
    }

    /// <summary>The visit a fill-in belongs to: the one of its sign-in key, else the customer's
    /// last visit by the user today; a key not uploaded yet starts the visit row that the offline
    /// upload of that sign-in completes.</summary>
    static JsonObject VisitOfKey(string key, long custId, JsonObject user)
    {
        var visits = Db.Table("Visit").Rows();
        if (!string.IsNullOrEmpty(key))
        {
            var visit = visits.FirstOrDefault(v => v.S("signInKey") == key);
            if (visit != null) return visit;
            visit = Db.Obj(("id", Db.NextId()), ("signInKey", key), ("custId", custId), ("empId", user.L("employeeId")), ("createUserId", user.L("id")),
                ("signInTime", Db.Now()), ("visitDate", DateTime.Today.ToString("yyyy-MM-ddTHH:mm:ss")), ("isValid", true), ("createTime", Db.Now()), ("modifyTime", Db.Now()));
            Db.Table("Visit").Add(visit);
            return visit;
        }
        return Visits("terminal").Where(v => v.L("custId") == custId && v.L("empId") == user.L("employeeId") && Date(v, "signInTime")?.Date == DateTime.Today)
            .OrderByDescending(v => v.S("signInTime")).FirstOrDefault();
    }

    /// <summary>Keeps a visit fill-in (VisitDescribe, respondent ...) or an activity (VisitType 2:
    /// ActivityDescribe, sales, cost, its type) on the visit -> the visit id.</summary>
    static IResult FillIn(JsonObject visit, JsonObject body, HttpContext ctx)
    {
        var active = body.L("visitType") == 2;
        if (string.IsNullOrWhiteSpace(body.S(active ? "activityDescribe" : "visitDescribe")))
            return Db.Error(400, "ContentRequired", active ? "请输入活动内容" : "请先填写拜访内容");
        var fields = active
            ? new[] { "activityDescribe", "isWirteSaleData", "oil", "rice", "dailyChemicals", "sauce", "cost", "activeTypeConfigId" }
            : new[] { "visitDescribe", "nextVisitTime", "respondentName", "respondentRole", "isCrux", "complaintContent", "hasComplaint" };
        foreach (var field in fields)
            visit[field] = body[field]?.DeepClone();
        var photos = (body["mobileVisitPhotos"] as JsonArray ?? new JsonArray()).OfType<JsonObject>()
            .Select(p => Db.Obj(("id", Db.NextId()), ("photoPath", p.S("photoPath") ?? p.S("photoKey")), ("photoPathUrl", p.S("photoPathUrl")), ("remark", p.S("remark"))));
        visit[active ? "activityPhotos" : "visitPhotos"] = Db.Arr(photos).ToJsonString();
        visit["modifyTime"] = Db.Now();
        visit["modifyUserId"] = ctx.CurrentUser().L("id");
        return Db.Json(visit.L("id"));
    }

    // ---- plans ---------------------------------------------------------------------------

    /// <summary>Seeded plans name their day relative to the start of the server ("dayOffset":
    /// 0 today, 1 tomorrow ...), so the plan always has days to pick in the calendar.</summary>
    static void DatePlans()
    {
        foreach (var plan in Db.Table("VisitPlanSchedule").Rows().Where(p => p["dayOffset"] != null))
            plan["visitDay"] = DateTime.Today.AddDays(plan.L("dayOffset")).ToString("yyyy-MM-ddTHH:mm:ss");
    }

    /// <summary>VisitPlanItemDto: a planned customer with its visit of that day (if any).</summary>
    static JsonObject PlanItem(JsonObject p, HttpRequest req)
    {
        var customer = Customer(p.L("custId")) ?? new JsonObject();
        var day = Date(p, "visitDay") ?? DateTime.Today;
        var visit = Visits("terminal").Where(v => v.L("custId") == p.L("custId") && v.L("empId") == p.L("empId") && Date(v, "signInTime")?.Date == day.Date)
            .OrderByDescending(v => v.S("signInTime")).FirstOrDefault();
        var status = p.L("status");
        return Db.Obj(("planId", p.L("visitCustPlanId").ToString()), ("orgId", customer.L("orgId")), ("orgName", NameOf("Org", customer.L("orgId"))),
            ("distributorId", p.L("distributorId")), ("distributorName", NameOf("Distributor", p.L("distributorId"))),
            ("employeeId", p.L("empId").ToString()), ("employeeName", Employee(p.L("empId"))?.S("name")),
            ("custId", p.L("custId")), ("custName", customer.S("name")), ("custCode", customer.S("code")), ("custAddress", customer.S("address")),
            ("custChannelTypeId", customer.L("custChannelTypeId")), ("custChannelTypeName", NameOf("CustomerChannelType", customer.L("custChannelTypeId"))),
            ("custTypeId", customer.L("custTypeId")), ("custTypeName", NameOf("CustomerType", customer.L("custTypeId"))),
            ("visitDay", day.ToString("yyyy-MM-ddTHH:mm:ss")), ("saleLineId", customer.L("bussLineId")), ("saleLineName", NameOf("BusinessLine", customer.L("bussLineId"))),
            ("visitPlanName", p.S("remark")), ("status", status), ("statusName", status == 2 ? "已关闭" : "已审核"),
            ("longitude", customer["longitude"]?.DeepClone() ?? 0), ("latitude", customer["latitude"]?.DeepClone() ?? 0),
            ("bussLineId", customer.L("bussLineId")), ("bussLineName", NameOf("BusinessLine", customer.L("bussLineId"))),
            ("custPhotoKey", customer.S("photoKey")), ("custPhotoUrl", ImageUrl(req, customer.S("photoKey"))),
            ("signInTime", visit?.S("signInTime")), ("signOutTime", visit == null ? null : SignOutTime(visit)), ("visitTime", visit == null ? 0 : (long)Minutes(visit)),
            ("stdCustId", customer.L("stdCustId")));
    }

    /// <summary>PhotoCheckItemDto of each shop activity (the ActivityDetail table), with what the
    /// list filters on: its status by date, whether a photo check (check type 2) was made, and the
    /// shop's branch, channel, type, region and system.</summary>
    static IEnumerable<JsonObject> PhotoChecks() => Db.Table("ActivityDetail").Rows().Select(a =>
    {
        var shop = Customer(a.L("custId")) ?? new JsonObject();
        var status = Date(a, "endDate") < DateTime.Today ? 3 : Date(a, "beginDate") > DateTime.Today ? 1 : 2;
        var checkedByPhoto = Db.Table("ActivityCheck").Rows().Any(c => c.L("tableBillId") == a.L("activityId") && c.L("checkType") == 2);
        return Db.Obj(("tableBillID", a.L("activityId")), ("billTypeId", a.L("billTypeId")), ("activityName", a.S("activityName")),
            ("custId", a.L("custId")), ("custName", a.S("custName")), ("custCode", a.S("custCode")), ("prodLineName", a.S("prodLineName")),
            ("brandId", a.L("brandId")), ("brandName", a.S("brandName")), ("breedId", a.L("breedId")), ("breedName", a.S("breedName")),
            ("shopType", a.L("custType")), ("bgAactapplyNo", a.S("bGAactapplyNo")), ("status", status), ("isCheck", checkedByPhoto),
            ("beginDate", a.S("beginDate")), ("endDate", a.S("endDate")), ("branchId", a.L("branchId")), ("prodLineId", a.L("prodLineId")),
            ("custChannelTypeId", shop.L("custChannelTypeId")), ("custTypeId", shop.L("custTypeId")), ("custSystemId", shop.L("custSystemId")),
            ("regionFullPath", shop.S("regionFullPath") ?? a.S("cityFullPath")));
    });

    // ---- information collection -----------------------------------------------------------

    /// <summary>Pages by the condition's own PageNum/PageSize (QueryParameterBase in the body).</summary>
    static (List<JsonObject> Items, int Total) PageOf(List<JsonObject> rows, JsonObject condition, Func<JsonObject, JsonObject> map)
    {
        var size = condition.L("pageSize") > 0 ? (int)condition.L("pageSize") : 20;
        var num = condition.L("pageNum") > 0 ? (int)condition.L("pageNum") : 1;
        return (rows.Skip((num - 1) * size).Take(size).Select(map).ToList(), rows.Count);
    }

    /// <summary>QuestionnaireDesignDetlDto: the questionnaire's modules, their topics in order, each
    /// with its options and the topics its options bring up.</summary>
    static JsonObject Design(JsonObject q)
    {
        var id = q.L("id");
        var topics = Db.Table("QuestionnaireTopic").Rows().Where(t => t.L("questionnaireId") == id).ToList();
        var options = Db.Table("QuestionnaireTopicOption").Rows().Where(o => o.L("questionnaireId") == id).ToList();
        var correlations = Db.Table("QuestionnaireTopicCorrelation").Rows().Where(c => c.L("questionnaireId") == id).ToList();
        var modules = Db.Table("QuestionnaireModule").Rows().Where(m => m.L("questionnaireId") == id).ToList();
        var design = q.Clone();
        design["moduleDtos"] = Db.Arr(topics.GroupBy(t => t.L("moduleId")).Select(g =>
        {
            var module = modules.FirstOrDefault(m => m.L("id") == g.Key);
            return (JsonNode)Db.Obj(("id", g.Key), ("moduleName", module?.S("moduleName") ?? ""), ("sNo", module?.L("sNo") ?? 0), ("questionnaireId", id),
                ("remark", module?.S("remark") ?? ""), ("topicDtos", Db.Arr(g.OrderBy(t => t.L("sNo")).Select(t =>
                {
                    var topic = t.Clone();
                    topic["optionDtos"] = Db.Arr(options.Where(o => o.L("topicId") == t.L("id")).OrderBy(o => o.L("sNo")));
                    topic["correlationTopics"] = Db.Arr(correlations.Where(c => c.L("topicId") == t.L("id")).GroupBy(c => c.L("correlationTopicId"))
                        .Select(c => Db.Obj(("correlationTopicId", c.Key), ("optionIds", new JsonArray(c.Select(o => (JsonNode)JsonValue.Create(o.L("optionId"))).ToArray())))));
                    return (JsonNode)topic;
                }))));
        }).OrderBy(m => m!["sNo"]!.GetValue<long>()));
        return design;
    }

    /// <summary>SaleStandardDto: the standard with its checks, grouped by product line.</summary>
    static JsonObject SaleStandard(JsonObject s)
    {
        var standardId = s.L("saleStandardId");
        JsonArray Of(string table, long line) => Db.Arr(Db.Table(table).Rows().Where(r => r.L("saleStandardId") == standardId && r.L("prodLineId") == line));
        var lines = new[] { "SaleStandardExhibition", "SaleStandardMerchandising", "SaleStandardSalesku", "SaleStandardShelf", "SaleStandardSku" }
            .SelectMany(t => Db.Table(t).Rows().Where(r => r.L("saleStandardId") == standardId)).Where(r => r.L("prodLineId") > 0)
            .GroupBy(r => r.L("prodLineId")).Select(g => Db.Obj(("id", g.Key), ("name", g.First().S("prodLineName")), ("code", g.First().S("prodLineCode")),
                ("exhibitionDtos", Of("SaleStandardExhibition", g.Key)), ("merchandisingDtos", Of("SaleStandardMerchandising", g.Key)), ("saleskuDtos", Of("SaleStandardSalesku", g.Key)),
                ("shelfDtos", Of("SaleStandardShelf", g.Key)), ("detailSkuDtos", Of("SaleStandardSku", g.Key))));
        return Db.Obj(("id", s.L("id")), ("saleStandardId", standardId), ("name", s.S("saleStandardName")), ("standardType", s.L("standardType")),
            ("collectType", s.L("collectType")), ("custChannelTypeId", s.L("custChannelTypeId")), ("orgId", s.L("orgId")), ("saleStandardProductLines", Db.Arr(lines)));
    }
}
