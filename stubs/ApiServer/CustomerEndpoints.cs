// Stand-in for the app's REST server: the customer lists, details, lookups and saves of job 5 (customers).
// The lists that live only on the server are top-level lists of seed.json, each row in the shape of
// the app's detail DTO: "subsidiaryCustomers" (营业所客户, SubsidiaryCustomerDto), "customerPools"
// (公海客户, HighSeasCustomerDto), "kaCustomers" (KA / potential / hotel / e-commerce customers,
// KeyAccountCustomerBase with businessDept and isPotential), "amapCustomers" (missing-control
// customers, MisControlCustomerDto), "consProducts" (cooperation products), "competitiveMaterials",
// "competitiveFactories" and "userVisitCities"; the terminal customers are the "Customer" table the downloads serve.
using System.Text.Json.Nodes;

namespace ApiServer;

public static class CustomerEndpoints
{
    public static void Map(WebApplication app)
    {
        // ICustomerApi.QueryDalviTorCustomerAbstractListAsync (every start): the N-type parent customers
        app.MapPost("/mobile/api/basedata/customers/lookup", async (HttpRequest req) =>
        {
            var body = await Db.BodyAsync(req);
            var rows = Db.Table("Customer").Rows().Where(c => c.B("isDalviTorCust") == body.B("isDalviTorCust"))
                .Where(c => body["dalviTorClass"] == null || c.S("dalviTorClass") == body.S("dalviTorClass"))
                .Where(c => body["isValid"] == null || c.B("isValid") == body.B("isValid"));
            return Db.ListOf(rows.Select(c => Db.Obj(("id", c.L("id")), ("code", c.S("code")), ("name", c.S("name")),
                ("isValid", c.B("isValid")), ("compBranchId", c.L("branchId")), ("distributorId", c.L("distributorId")),
                ("companyId", c.L("companyId")), ("custAddr", c.S("address")), ("custEmpNames", EmployeeNames(c.L("id"))),
                ("isCondimentsKeyCustomer", c.B("isCondimentsKeyCustomer")))));
        });

        // IBaseDataApi.GetUserVisitCityAsync (every start) / CreateUserVisitCityAsync: the cities a
        // user downloaded customers of, the latest first
        app.MapPost("/mobile/api/basedata/uservisitcity/mobile/search", (HttpRequest req) =>
        {
            var userId = long.TryParse(req.Q("userId"), out var u) ? u : 0;
            return Db.ListOf(Db.List("userVisitCities").Rows().Where(r => r.L("userId") == userId).OrderByDescending(r => r.S("modifyTime")));
        });
        app.MapPost("/mobile/api/basedata/uservisitcity/mobile/create", async (HttpContext ctx) =>
        {
            var body = await Db.BodyAsync(ctx.Request);
            var cities = Db.List("userVisitCities");
            var row = cities.Rows().FirstOrDefault(r => r.L("userId") == body.L("userId") && r.L("cityId") == body.L("cityId"));
            if (row == null) cities.Add(row = Db.Obj(("id", Db.NextId()), ("companyId", body.L("companyId")), ("userId", body.L("userId")),
                ("cityId", body.L("cityId")), ("cityName", Db.Table("Region").Rows().FirstOrDefault(r => r.L("id") == body.L("cityId"))?.S("name"))));
            row["modifyTime"] = Db.Now();
            return Db.Json(true);
        });

        // ICustomerApi.QueryCustomersByIdAsync: the customers of the ids (and their visit plans);
        // ids that are gone are left out, so the app deletes them
        app.MapPost("/mobile/api/mobile/DataTransfer/customerlist/getbyids", async (HttpRequest req) =>
        {
            var ids = (await Db.BodyArrayAsync(req)).Select(Db.Str).ToHashSet();
            return Out(Db.Obj(
                ("customerList", Db.Arr(Db.Table("Customer").Rows().Where(c => ids.Contains(c.S("id")) && c.B("isValid")))),
                ("visitPlanSchedule", Db.Arr(Db.Table("VisitPlanSchedule").Rows().Where(v => ids.Contains(v.S("custId")))))), req);
        });

        // IBaseDataApi / IKaApi.QueryLovValuesAsync (LovTypeCodes; none: every type) and
        // QuerySaleTypesAsync (LovTypeCode, IsValid): the valid list-of-values rows -> { items }
        app.MapPost("/mobile/api/sys/lovvalues/lookup", async (HttpRequest req) =>
        {
            var rows = Db.Where(Db.Table("LovValue").Rows().Where(r => r["isValid"] == null || r.B("isValid")), await Db.BodyAsync(req))
                .OrderBy(r => r.S("lovTypeCode")).ThenBy(r => r.L("sort"));
            return Db.Json(Db.Obj(("items", Db.Arr(rows))));
        });

        // The seeded customers' pictures (addresses /files/customers/<id>.bmp in seed.json): a
        // picture of the customer's id
        app.MapGet("/files/customers/{name}", (string name) => Results.Bytes(Media.CaptchaBitmap(Path.GetFileNameWithoutExtension(name)), "image/bmp"));

        MapSubsidiary(app);
        MapHighSeas(app);
        MapKeyAccounts(app);
        MapMisControl(app);
        MapCustomerFacts(app);

        // DalviTor terminals
        // ICustomerApi.QueryDalviTorTerminalInfoListAsync (选择N型终端, DalviTorTerminalQueryCondition):
        // the valid terminal customers of the user's company that are not N-type customers, whose code or
        // name holds CodeOrName -> DalviTorTerminalInfoDto[]
        app.MapPost("/mobile/api/basedata/ncustomers/lookup", async (HttpContext ctx) =>
        {
            var body = await Db.BodyAsync(ctx.Request);
            var text = body.S("codeOrName") ?? "";
            var rows = Db.Table("Customer").Rows().Where(c => c.B("isValid") && !c.B("isDalviTorCust") && c.L("companyId") == ctx.CurrentUser()?.L("companyId")
                && ((c.S("code") ?? "").Contains(text) || (c.S("name") ?? "").Contains(text)));
            return Db.ListOf(rows.Select(c => Db.Obj(("id", c.L("id")), ("code", c.S("code")), ("name", c.S("name")), ("isValid", true),
                ("compBranchId", c.L("branchId")), ("distributorId", c.L("distributorId")), ("companyId", c.L("companyId")),
                ("custAddr", c.S("address")), ("custEmpNames", EmployeeNames(c.L("id"))))));
        });
    }

    // ---- 营业所客户 (subsidiary customers) ------------------------------------------------------

    static void MapSubsidiary(WebApplication app)
    {
        static IEnumerable<JsonObject> Search(JsonObject q)
        {
            var rows = Db.List("subsidiaryCustomers").Rows();
            if (q["isValid"] != null) rows = rows.Where(r => r.B("isValid") == q.B("isValid"));
            rows = rows.Where(r => InList(q, "ids", r.S("id")) && InList(q, "custChannelTypeIds", r.S("custChannelTypeId"))
                && InList(q, "custTypeIds", r.S("custTypeId")) && InList(q, "customerLables", Ext(r).S("customerLable"))
                && InList(q, "orgIds", r.S("compBranchId")) && InList(q, "busOfficeIds", r.S("compBranchId"))
                && InList(q, "marketIds", Ext(r).S("marketId")) && InList(q, "nextVisitTypes", r.S("nextVisitType"))
                && InList(q, "empIds", null, Children(r, "customerEmployeesRel").Select(e => e.S("empId"))));
            rows = rows.Where(r => Has(r.S("name"), q.S("codeOrName")) || Has(r.S("code"), q.S("codeOrName")))
                .Where(r => Has(Ext(r).S("pinCode"), q.S("pinCode")))
                .Where(r => Has(MainContact(r)?.S("address"), q.S("detalAddr")));
            if (q.L("priceSetId") > 0) rows = rows.Where(r => r.L("priceSetId") == q.L("priceSetId"));
            if (q.L("compBranchId") > 0) rows = rows.Where(r => r.L("compBranchId") == q.L("compBranchId"));
            if (q.L("custRegionId") > 0) rows = rows.Where(r => MainContact(r)?.S("fullRegionId")?.Split('/').Contains(q.S("custRegionId")) == true);
            if (q["isWelnoto"] != null) rows = rows.Where(r => r.B("isWelnoto") == q.B("isWelnoto"));
            if (q["isImageStore"] != null) rows = rows.Where(r => Ext(r).B("isImageStore") == q.B("isImageStore"));
            if (q["isQuick"] != null) rows = rows.Where(r => r.B("isQuick") == q.B("isQuick"));
            return Nearest(rows, q, r => Ext(r).D("latitude"), r => Ext(r).D("longitude"));
        }

        // ICustomerApi.QuerySubsidiaryCustomerListAsync -> PagedResultDto<SubsidiaryCustomerItemDto>
        app.MapPost("/mobile/api/basedata/subsidiarycustomers/_mobile/search", async (HttpRequest req) =>
        {
            var page = Db.Page(Search(await Db.BodyAsync(req)).ToList(), req);
            return Out(Paged(page.Items.Select(SubsidiaryItem), page.Total), req);
        });
        app.MapPost("/mobile/api/basedata/subsidiarycustomers/_mobile/searchcount", async (HttpRequest req) =>
            Db.Json((long)Search(await Db.BodyAsync(req)).Count()));
        // ICustomerApi.GetSubsidiaryCustomerBusinessLineTreesAsync (the filter's 业务线 / 渠道 / 客户类型):
        // the business lines of the user's company's branches (or the one of busLineId), each with
        // its channel types and their customer types -> BusinessLineLookUpDto[]
        app.MapGet("/mobile/api/basedata/subsidiarycustomers/_mobile/businesslinerels", (HttpContext ctx) =>
        {
            var companyId = ctx.CurrentUser().L("companyId");
            var lineIds = Db.Table("BranchBusinessLineRel").Rows().Where(r => r.L("companyId") == companyId).Select(r => r.L("bussLineId")).ToHashSet();
            long.TryParse(ctx.Request.Q("busLineId"), out var busLineId);
            var types = Db.Table("CustomerType").Rows().Where(t => t.B("isValid")).ToList();
            static JsonObject Node(JsonObject row, params (string, object)[] children) =>
                Db.Obj(new (string, object)[] { ("id", row.L("id")), ("code", row.S("code")), ("name", row.S("name")), ("isValid", true) }.Concat(children).ToArray());
            JsonObject Type(JsonObject t) => Node(t, ("customerSmallTypeInfos",
                Db.Arr(Db.Table("CustomerSmallType").Rows().Where(x => x.B("isValid") && x.L("custTypeId") == t.L("id")).Select(x => Node(x)))));
            JsonObject Line(JsonObject line)
            {
                var lineTypes = types.Where(t => t.L("bussLineId") == line.L("id")).ToList();
                return Node(line, ("channelTypeInfos", Db.Arr(Db.Table("CustomerChannelType").Rows()
                    .Where(c => c.B("isValid") && lineTypes.Any(t => t.L("custChannelTypeId") == c.L("id")))
                    .Select(c => Node(c, ("customerTypeInfos", Db.Arr(lineTypes.Where(t => t.L("custChannelTypeId") == c.L("id")).Select(Type))))))));
            }
            return Db.Json(Db.Arr(Db.Table("BusinessLine").Rows()
                .Where(l => l.B("isValid") && lineIds.Contains(l.L("id")) && (busLineId == 0 || l.L("id") == busLineId)).Select(Line)));
        });
        // ICustomerApi / IBaseDataApi.GetRegionDetail (the subsidiary form's 行政区域): the counties where
        // the user's company has distributors (their regionIds), each with its city and province
        // -> PagedResultDto<RegionDetailResultDto>
        app.MapPost("/mobile/api/basedata/companyregionrel/_mobile/_search", async (HttpContext ctx) =>
        {
            var q = await Db.BodyAsync(ctx.Request);
            var companyId = ctx.CurrentUser().L("companyId");
            var regions = Db.Table("Region").Rows().ToList();
            var covered = Db.Table("Distributor").Rows().Where(d => d.L("companyId") == companyId)
                .SelectMany(d => (d["regionIds"] as JsonArray)?.Select(Db.Str) ?? Enumerable.Empty<string>()).ToHashSet();
            string RegionName(string id) => regions.FirstOrDefault(r => r.S("id") == id)?.S("name");
            var rows = regions.Where(r => r.L("level") == 3 && covered.Contains(r.S("id")) && InList(q, "ids", r.S("id")) && Has(r.S("fullName"), q.S("name")))
                .Select(r =>
                {
                    var path = r.S("fullPath").Split('/');
                    return Db.Obj(("id", r.L("id")), ("companyId", companyId), ("regionId", r.L("id")), ("countyId", r.L("id")), ("countyName", r.S("name")),
                        ("cityId", long.Parse(path[1])), ("cityName", RegionName(path[1])), ("provinceId", long.Parse(path[0])), ("provinceName", RegionName(path[0])),
                        ("isValid", true), ("createTime", r.S("createTime")), ("modifyTime", r.S("modifyTime")));
                }).ToList();
            return Db.Paged(Db.Page(rows, ctx.Request));
        });
        // ICustomerApi.GetSubsidiaryCustomerAsync -> SubsidiaryCustomerDto
        app.MapGet("/mobile/api/basedata/subsidiarycustomers/{id:long}", (long id, HttpRequest req) =>
            Db.List("subsidiaryCustomers").Rows().FirstOrDefault(r => r.L("id") == id) is { } row
                ? Out(row, req) : Db.Error(404, "CustomerNotFound", "客户不存在"));
        // ICustomerApi.UpdateSubsidiaryCustomerAsync (SubsidiaryCustomerDto): what the body sets
        // replaces the row's values (contacts, photos and salesmen as sent)
        app.MapPut("/mobile/api/basedata/subsidiarycustomers/{id:long}", async (long id, HttpContext ctx) =>
        {
            if (Db.List("subsidiaryCustomers").Rows().FirstOrDefault(r => r.L("id") == id) is not { } row) return Db.Error(404, "CustomerNotFound", "客户不存在");
            var body = await Db.BodyAsync(ctx.Request);
            if (string.IsNullOrWhiteSpace(body.S("name"))) return Db.Error(400, "ValidationError", "客户名称不能为空", null, ("客户名称不能为空", "Name"));
            foreach (var (key, value) in body)
                if (value != null && !key.Equals("id", StringComparison.OrdinalIgnoreCase)) row[key] = value.DeepClone();
            row["modifyTime"] = Db.Now();
            row["modifyUserId"] = ctx.CurrentUser().L("id");
            return Db.Json(true);
        });
    }

    static JsonObject SubsidiaryItem(JsonObject r)
    {
        var ext = Ext(r);
        var contact = MainContact(r);
        var photo = Children(r, "customerPhotos").FirstOrDefault();
        var item = Db.Obj(("id", r.L("id")), ("code", r.S("code")), ("name", r.S("name")), ("fullPhotoPath", photo?.S("photoUrl")),
            ("photoPath", photo?.S("photoUrl")), ("customerLable", ext.L("customerLable")), ("customerLableName", ext.S("customerLableName")),
            ("bussLineId", r.L("bussLineId")), ("custChannelTypeId", r.L("custChannelTypeId")), ("custTypeId", r.L("custTypeId")),
            ("priceSetId", r.L("priceSetId")), ("compBranchId", r.L("compBranchId")), ("distributorId", r.L("distributorId")),
            ("companyId", r.L("companyId")), ("compBranchName", Name("Branch", r.L("compBranchId"))), ("custTypeName", Name("CustomerType", r.L("custTypeId"))),
            ("custChannelTypeName", Name("CustomerChannelType", r.L("custChannelTypeId"))), ("priceSetName", Name("PriceSet", r.L("priceSetId"))),
            ("sourceSysTypeId", r.L("sourceSysTypeId")), ("pinCode", ext.S("pinCode")), ("custContactor", contact?.S("custContactor")),
            ("contactTel", contact?.S("contactTel")), ("custAddr", contact?.S("address")), ("isValid", r.B("isValid")),
            ("custEmpNames", string.Join(",", Children(r, "customerEmployeesRel").Select(e => e.S("empName")))),
            ("latitude", ext.D("latitude")), ("longitude", ext.D("longitude")), ("remark", r.S("remark")), ("isImageStore", ext.B("isImageStore")),
            ("isChain", ext.B("isChain")), ("chainName", ext.S("chainName")), ("isQuick", r.B("isQuick")), ("nextVisitType", r["nextVisitType"]?.DeepClone()),
            ("nextVisitTime", r.S("nextVisitTime")), ("visitDate", r.S("visitDate")), ("doBillDate", r.S("doBillDate")),
            ("createTime", r.S("createTime")), ("modifyTime", r.S("modifyTime")));
        if (r["distance"] != null) item["distance"] = r["distance"]!.DeepClone();
        return item;
    }

    // ---- 公海客户 (customer pool) ---------------------------------------------------------------

    static void MapHighSeas(WebApplication app)
    {
        // ICustomerApi.QueryHighSeasListAsync -> PagedResultDto<HighSeasCustomerItemDto>
        app.MapPost("/mobile/api/basedata/customerpools/_mobile/search", async (HttpRequest req) =>
        {
            var q = await Db.BodyAsync(req);
            var rows = Db.List("customerPools").Rows()
                .Where(r => Has(r.S("state"), q.S("stateName")) && Has(r.S("city"), q.S("cityName")) && Has(r.S("district"), q.S("districtName")))
                .Where(r => Has(r.S("title"), q.S("custName")) && Has(r.S("address"), q.S("detalAddr")))
                .Where(r => (q["isRelate"] == null || r.B("isRelate") == q.B("isRelate")) && (q["isChainStore"] == null || r.B("isChainStore") == q.B("isChainStore"))
                    && (q["isDoBusiness"] == null || r.B("isDoBusiness") == q.B("isDoBusiness")) && (q["isVisit"] == null || r.B("isVisit") == q.B("isVisit")))
                .Where(r => (q["avgPriceFrom"] == null || r.D("avgPrice") >= q.D("avgPriceFrom")) && (q["avgPriceTo"] == null || r.D("avgPrice") <= q.D("avgPriceTo")));
            var page = Db.Page(Nearest(rows, q, r => r.D("geoPointLat"), r => r.D("geoPointLng")).ToList(), req);
            return Out(Paged(page.Items, page.Total), req);
        });
        // ICustomerApi.GetHighSeasCustomerDetailAsync -> HighSeasCustomerDto
        app.MapGet("/mobile/api/basedata/customerpools/{id:long}", (long id, HttpRequest req) =>
            Db.List("customerPools").Rows().FirstOrDefault(r => r.L("id") == id) is { } row
                ? Out(row, req) : Db.Error(404, "CustomerNotFound", "公海客户不存在"));
    }

    // ---- KA / potential / hotel / e-commerce customers --------------------------------------

    static void MapKeyAccounts(WebApplication app)
    {
        static IEnumerable<JsonObject> Customers() => Db.List("kaCustomers").Rows();

        // IKaApi.QueryKvCustomerListAsync (KA客户, 潜力客户) -> PagedResultDto<CustomerKvListItemDto>
        app.MapPost("/mobile/api/basedata/kacustomers/_mobile/_search", async (HttpRequest req) =>
        {
            var q = await Db.BodyAsync(req);
            var rows = Customers().Where(r => r.B("isPotential") == q.B("isPotential") && (!q.B("isValid") || r.B("isValid")))
                .Where(r => InList(q, "ids", r.S("id")) && InList(q, "custTypes", r.S("custType")) && InList(q, "lovCustTypes", null, LovKeys("CustType", r.S("custType")))
                    && InList(q, "orgIds", r.S("orgId")) && InList(q, "cooperationTypes", r.S("cooperationType"))
                    && InList(q, "lovCooperationTypes", null, LovKeys("CooperationType", r.S("cooperationType"))) && InList(q, "affiliations", r.S("affiliation"))
                    && InList(q, "nextVisitTypes", r.S("nextVisitType")))
                .Where(r => Has(r.S("name"), q.S("codeName")) || Has(r.S("code"), q.S("codeName")) || Has(r.S("shortName"), q.S("codeName")))
                .Where(r => Has(r.S("shortName") ?? r.S("name"), q.S("shortName")) && Has(r.S("custAddress"), q.S("address")))
                .Where(r => q["isConsociation"] == null || r.B("isConsociation") == q.B("isConsociation"))
                .Where(r => q.L("businessDept") == 0 || r.L("businessDept") == q.L("businessDept"));
            var page = Db.Page(Nearest(rows, q, r => r.D("latitude"), r => r.D("longitude")).ToList(), req);
            return Out(Paged(page.Items.Select(KaItem), page.Total), req);
        });

        // IKaApi: KA customers (CustomerKvDto), potential customers, e-commerce customers
        // businessDept (EmployeeCustomerType): 1 KA, 2 condiment, 3 hotel, 5 e-commerce
        foreach (var (route, dept) in new[] { ("kacustomers", 1), ("kacondimentcustomers", 2), ("kahotelcustomers", 3), ("kaonlinecustomers", 5) })
        {
            app.MapGet($"/mobile/api/basedata/{route}/_mobile/{{id:long}}", (long id, HttpRequest req) => KaDetail(id, req));
            app.MapPost($"/mobile/api/basedata/{route}/_mobile", (HttpContext ctx) => SaveKaAsync(ctx, 0, dept));
            app.MapPut($"/mobile/api/basedata/{route}/_mobile/{{id:long}}", (HttpContext ctx, long id) => SaveKaAsync(ctx, id, dept));
        }

        // IKaApi.QueryEmployeesAsync: the salesmen of the user's company who serve the customer
        // types asked for (their users' appCustTypeList) -> KaSalesmanDto[]
        app.MapPost("/mobile/api/basedata/groupemployees/lookup", async (HttpContext ctx) =>
        {
            var q = await Db.BodyAsync(ctx.Request);
            var word = q.S("likeNameOrCode");
            var rows = Auth.Users().Where(u => u.L("companyId") == ctx.CurrentUser().L("companyId") && u.L("employeeId") > 0)
                .Where(u => InList(q, "appCustTypeList", null, (u["appCustTypeList"] as JsonArray)?.Select(Db.Str) ?? Enumerable.Empty<string>()))
                .Where(u => Has(u.S("employeeName"), q.S("name")) && Has(u.S("employeeCode"), q.S("code"))
                    && (Has(u.S("employeeName"), word) || Has(u.S("employeeCode"), word)))
                .Select(u => Db.Obj(("id", u.L("employeeId")), ("code", u.S("employeeCode")), ("name", u.S("employeeName")), ("isValid", true),
                    ("orgId", u.L("orgId")), ("orgName", u.S("orgName")), ("remark", u.S("employeeRemark"))))
                .ToList();
            return Db.ListOf(Db.Page(rows, ctx.Request).Items);
        });

        // IKaApi.CreatePotentialCustomerAsync: the customer (name, type, photos) and its first visit
        app.MapPost("/mobile/api/basedata/kacustvisit/potential", async (HttpContext ctx) =>
        {
            var body = await Db.BodyAsync(ctx.Request);
            if (string.IsNullOrWhiteSpace(body.S("name"))) return Db.Error(400, "ValidationError", "客户名称不能为空", null, ("客户名称不能为空", "Name"));
            if (string.IsNullOrWhiteSpace(body.S("custType"))) return Db.Error(400, "ValidationError", "请选择客户类型", null, ("请选择客户类型", "CustType"));
            var user = ctx.CurrentUser();
            var row = Customers().FirstOrDefault(r => body.L("custId") > 0 && r.L("id") == body.L("custId"));
            if (row == null)
            {
                row = Db.Obj(("id", Db.NextId()), ("isPotential", true), ("isValid", true), ("createTime", Db.Now()), ("createUserId", user.L("id")),
                    ("orgId", user.L("orgId")), ("orgName", user.S("orgName")), ("defaultEmpId", user.L("employeeId")), ("defaultEmpName", user.S("employeeName")));
                row["code"] = "PC" + row.L("id");
                Db.List("kaCustomers").Add(row);
            }
            foreach (var name in new[] { "name", "custType", "visitDescribe", "activityDescribe", "competeDescribe", "nextVisitTime", "infoChannel",
                         "cooperationTime", "respondentName", "respondentRole", "isCrux", "cruxName", "cruxRole", "cruxPhoneNum", "visitTime" })
                if (body[name] != null) row[name] = body[name]!.DeepClone();
            row["custTypeName"] = LovName("KACustType", body.S("custType"));
            row["businessDept"] = 1;
            if (body["kaCustomerPhotoDtos"] is JsonArray photos && (body.B("isUpdatePhoto") || row["kaCustomerPhotoDtos"] == null))
                row["kaCustomerPhotoDtos"] = photos.DeepClone();
            row["modifyTime"] = Db.Now();
            var result = body.Clone();
            result["id"] = row.L("id");
            result["custId"] = row.L("id");
            return Db.Json(result);
        });
        // IKaApi.GetPotentialCustomerAsync -> PotentialCustomerUpdateDto
        app.MapGet("/mobile/api/basedata/kacustvisit/potential/{id:long}", (long id) =>
        {
            if (Customers().FirstOrDefault(r => r.L("id") == id && r.B("isPotential")) is not { } r) return Db.Error(404, "CustomerNotFound", "客户不存在");
            var dto = r.Clone();
            dto["custId"] = r.L("id");
            dto["custCode"] = r.S("code");
            dto["custName"] = r.S("name");
            dto["custTypeId"] = r.S("custType");
            dto["empId"] = r.L("defaultEmpId");
            dto["empName"] = r.S("defaultEmpName");
            return Db.Json(dto);
        });

        // IKaApi.GetVisitOrActionListAsync / GetKvVisitListDtoAsync (a KA customer's detail): the
        // KA visits of the customer (Visit rows of kind "ka"), the latest first
        app.MapPost("/mobile/api/basedata/kacustvisit/_search", async (HttpContext ctx) =>
        {
            var q = await Db.BodyAsync(ctx.Request);
            var custId = q.L("customerId") > 0 ? q.L("customerId") : q.L("custId");
            var rows = Db.Table("Visit").Rows().Where(v => v.S("visitKind") == "ka" && v.L("custId") == custId && (v["isValid"] == null || v.B("isValid")))
                .Where(v => InList(q, "ids", v.S("id")) && (q.L("empId") == 0 || v.L("empId") == q.L("empId")))
                .OrderByDescending(v => v.S("signInTime") ?? v.S("createTime"))
                .Select(v => Db.Obj(("id", v.L("id")), ("detailType", string.IsNullOrEmpty(v.S("activityDescribe")) ? 1 : 2),
                    ("content", v.S("visitDescribe") ?? v.S("activityDescribe")), ("visitDescribe", v.S("visitDescribe")),
                    ("activityDescribe", v.S("activityDescribe")), ("createDate", v.S("signInTime") ?? v.S("createTime")),
                    ("visitTime", v.S("signInTime")), ("createUserId", v.L("createUserId")), ("writerName", v.S("empName")),
                    ("empId", v.L("empId")), ("empName", v.S("empName")), ("custId", custId), ("signinKey", v.S("signInKey")),
                    ("respondentName", v.S("respondentName")), ("respondentRole", v.S("respondentRole")),
                    ("photos", new JsonArray()), ("replys", new JsonArray())))
                .ToList();
            return Out(Paged(Db.Page(rows, ctx.Request).Items, rows.Count), ctx.Request);
        });
        // IKaApi.GetHasFilledSalesInfoAsync: whether the customer's sales volumes were filled in
        app.MapGet("/mobile/api/basedata/kacustsalesvolume/iscust/{id:long}", (long id) =>
            Db.Json(Db.List("kaSalesVolumes").Rows().Any(r => r.L("custId") == id)));
        // IKaApi.GetHotelSaleInfoWriteFieldsAsync (a hotel customer's 销量填报) -> OriginalSaleWriteFieldDto:
        // the products to fill in with their last volumes, and the photos of the last save
        app.MapGet("/mobile/api/basedata/kahotelcustsalesvolume/cust/{id:long}", (long id, HttpRequest req) =>
            Customers().FirstOrDefault(r => r.L("id") == id) is { } customer
                ? Out(Db.Obj(("kaCustSales", Db.Arr(SalesFields(customer))), ("photos", SalesSaves(id).FirstOrDefault()?["photos"]?.DeepClone() ?? new JsonArray())), req)
                : Db.Error(404, "CustomerNotFound", "客户不存在"));
        // IKaApi.AddHotelSalesWriteAsync (SaleInfoDto): one save of the customer's volumes and photos
        app.MapPost("/mobile/api/basedata/kahotelcustsalesvolume/cust/{id:long}", async (long id, HttpContext ctx) =>
        {
            if (Customers().FirstOrDefault(r => r.L("id") == id) is not { } customer) return Db.Error(404, "CustomerNotFound", "客户不存在");
            var body = await Db.BodyAsync(ctx.Request);
            var fields = SalesFields(customer);
            var infos = Children(body, "dynamicFieldsInfo").Select(f => Db.Obj(("fieldName", f.S("fieldName")), ("fieldTitle", f.S("fieldTitle")),
                ("unitName", f.S("unitName")), ("prodVolume", f.D("prodVolume")), ("salesVolume", f.D("salesVolume")),
                ("prodChannelType", fields.FirstOrDefault(x => x.S("code") == f.S("fieldName"))?.S("prodChannelType")))).ToList();
            if (infos.Count == 0) return Db.Error(400, "ValidationError", "请填写销量");
            var user = ctx.CurrentUser();
            Db.List("kaSalesVolumes").Add(Db.Obj(("id", Db.NextId()), ("custId", id), ("dynamicFieldsInfo", Db.Arr(infos)),
                ("photos", body["photos"]?.DeepClone() ?? new JsonArray()), ("createUserId", user.L("id")), ("createTime", Db.Now())));
            return Db.Json(true);
        });
        // The saves of a customer, the latest first
        static IEnumerable<JsonObject> SalesSaves(long custId) =>
            Db.List("kaSalesVolumes").Rows().Where(r => r.L("custId") == custId).OrderByDescending(r => r.S("createTime"));
        // The products of the sales volumes: those saved before (their latest volumes), then the
        // customer's cooperation products; the channel of a product is its cooperation product's
        static List<JsonObject> SalesFields(JsonObject customer)
        {
            var fields = new List<JsonObject>();
            void Add(string code, string name, string unit, string channel, JsonNode prodVolume, JsonNode salesVolume)
            {
                if (string.IsNullOrEmpty(code) || fields.Any(f => f.S("code") == code)) return;
                channel ??= Db.List("consProducts").Rows().FirstOrDefault(p => p.S("code") == code)?.S("prodChannelType");
                fields.Add(Db.Obj(("prodChannelType", channel), ("prodChannelTypeName", LovName("ProdChannelType", channel)), ("code", code),
                    ("name", name), ("unitName", unit), ("prodVolume", prodVolume?.DeepClone()), ("salesVolume", salesVolume?.DeepClone())));
            }
            foreach (var f in SalesSaves(customer.L("id")).SelectMany(s => Children(s, "dynamicFieldsInfo")))
                Add(f.S("fieldName"), f.S("fieldTitle"), f.S("unitName"), f.S("prodChannelType"), f["prodVolume"], f["salesVolume"]);
            foreach (var p in Children(customer, "kaCustomerConsProds"))
                Add(p.S("consProdCode"), p.S("consProdName"), null, p.S("prodChannelType"), null, null);
            return fields.OrderBy(f => f.S("prodChannelType")).ToList();
        }

        // IKaApi.QueryCommerceCustomerCooperationsAsync: the cooperation products of a customer
        app.MapGet("/mobile/api/basedata/kaonlinecustomers/_search/consprod/{custId:long}", (long custId) =>
            Db.Json(Customers().FirstOrDefault(r => r.L("id") == custId)?["kaCustomerConsProds"]?.DeepClone() ?? new JsonArray()));
        // IKaApi.QueryCooperationProductsAsync -> PagedResultDto<CooperationProductTypeDto>
        app.MapPost("/mobile/api/basedata/consproduct/_search", async (HttpRequest req) =>
        {
            var q = await Db.BodyAsync(req);
            var rows = Db.List("consProducts").Rows().Where(r => InList(q, "ids", r.S("id")) && (!q.B("isValid") || r.B("isValid")))
                .Where(r => Has(r.S("name"), q.S("codeName")) || Has(r.S("code"), q.S("codeName")))
                .Where(r => q.L("businessDept") == 0 || r["businessDepts"] is not JsonArray depts || depts.Any(d => Db.Str(d) == q.S("businessDept")))
                .OrderBy(r => r.L("sort")).ToList();
            return Db.Paged(Db.Page(rows, req));
        });
    }

    static IResult KaDetail(long id, HttpRequest req) =>
        Db.List("kaCustomers").Rows().FirstOrDefault(r => r.L("id") == id) is { } row ? Out(row, req) : Db.Error(404, "CustomerNotFound", "客户不存在");

    /// <summary>Creates or updates a KA customer (hotel, condiment, KA) or, with businessDept 5, an
    /// e-commerce customer: name and type required; the type and cooperation names come from the
    /// list of values; nested lists (photos, employees, products) are kept as sent.</summary>
    static async Task<IResult> SaveKaAsync(HttpContext ctx, long id, int businessDept)
    {
        var body = await Db.BodyAsync(ctx.Request);
        if (string.IsNullOrWhiteSpace(body.S("name"))) return Db.Error(400, "ValidationError", "客户名称不能为空", null, ("客户名称不能为空", "Name"));
        if (string.IsNullOrWhiteSpace(body.S("custType"))) return Db.Error(400, "ValidationError", "请选择客户类型", null, ("请选择客户类型", "CustType"));
        var user = ctx.CurrentUser();
        var row = id == 0 ? null : Db.List("kaCustomers").Rows().FirstOrDefault(r => r.L("id") == id);
        if (id != 0 && row == null) return Db.Error(404, "CustomerNotFound", "客户不存在");
        if (row == null)
        {
            row = Db.Obj(("id", Db.NextId()), ("isPotential", false), ("createTime", Db.Now()), ("createUserId", user.L("id")),
                ("createUserName", user.S("name")), ("orgId", user.L("orgId")), ("orgName", user.S("orgName")),
                ("defaultEmpId", user.L("employeeId")), ("defaultEmpName", user.S("employeeName")));
            Db.List("kaCustomers").Add(row);
        }
        // The body carries every member of the DTO: what the form leaves unset (null, 0, the
        // default date) keeps the row's value.
        foreach (var (key, value) in body)
            if (!Unset(value) && !key.Equals("id", StringComparison.OrdinalIgnoreCase)) row[key] = value.DeepClone();
        row["businessDept"] = businessDept;
        if (string.IsNullOrEmpty(row.S("code"))) row["code"] = "KA" + row.L("id");
        row["custTypeName"] = LovName("CustType", body.S("custType")) ?? body.S("custTypeName");
        row["cooperationTypeName"] = LovName("CooperationType", body.S("cooperationType")) ?? body.S("cooperationTypeName");
        row["isValid"] = id == 0 || body["isValid"] == null || body.B("isValid");
        row["modifyTime"] = Db.Now();
        row["modifyUserId"] = user.L("id");
        return Db.Json(row);
    }

    static bool Unset(JsonNode value) => value == null || value is JsonValue v
        && (v.TryGetValue<double>(out var number) && number == 0 || v.TryGetValue<string>(out var text) && text.StartsWith("0001-01-01"));

    static JsonObject KaItem(JsonObject r)
    {
        var photo = Children(r, "kaCustomerPhotoDtos").FirstOrDefault();
        var main = Children(r, "kaCustomerEmployeeRlsDto").FirstOrDefault();
        var item = Db.Obj(("id", r.L("id")), ("businessDept", r["businessDept"]?.DeepClone()), ("showCustomerName", r.S("shortName") ?? r.S("name")),
            ("custTypeName", r.S("custTypeName")), ("custAddress", r.S("custAddress")), ("contactor", r.S("purchaseName") ?? r.S("respondentName")),
            ("showMainName", main?.S("empName") ?? r.S("defaultEmpName")), ("showMainPhone", r.S("purchasePhone") ?? r.S("cruxPhoneNum")),
            ("fullPhotoPath", photo?.S("photoUrl") ?? photo?.S("photoPathUrl")), ("latitude", r["latitude"]?.DeepClone()),
            ("longitude", r["longitude"]?.DeepClone()), ("isConsociation", r.B("isConsociation")), ("isShowReply", false),
            ("hasVisit", DateTime.TryParse(r.S("visitTime"), out var v) && v.Date == DateTime.Today), ("visitTime", r.S("visitTime")),
            ("nextVisitType", r.S("nextVisitType")), ("showNextVisitTime", r.S("nextVisitTime")));
        return item;
    }

    // ---- 缺失管控客户 (customers on the map that the company has no record of) -------------------

    static void MapMisControl(WebApplication app)
    {
        static IEnumerable<JsonObject> Customers() => Db.List("amapCustomers").Rows();

        // ICustomerApi.QueryMissingControlCustomerListAsync (MisControlCustomerQueryDto) and
        // QueryMissingControlCustomerInfoAsync (Statuses, StdCustIds, RegionIds), one route
        static IEnumerable<JsonObject> Search(JsonObject q)
        {
            var rows = Customers().Where(r => Has(r.S("name"), q.S("name")) && InList(q, "checkStatus", r.S("checkStatus"))
                && InList(q, "typeCodes", r.S("typeCode")) && InList(q, "amapCustTypeIds", r.S("amapCustTypeId"))
                && InList(q, "statuses", r.S("status")) && InList(q, "stdCustIds", r.S("stdCustId"))
                && InList(q, "amapRegionIds", null, (r.S("regionFullPath") ?? "").Split('/'))
                && InList(q, "regionIds", null, (r.S("regionFullPath") ?? "").Split('/')));
            if (q["isChecked"] != null) rows = rows.Where(r => r.B("isChecked") == q.B("isChecked"));
            if (q.L("standardMarketId") > 0) rows = rows.Where(r => r.L("standardMarketId") == q.L("standardMarketId"));
            if (q.L("amapOrgId") > 0) rows = rows.Where(r => r.L("amapOrgId") == q.L("amapOrgId"));
            if (DateTime.TryParse(q.S("createTimeBegin"), out var from)) rows = rows.Where(r => DateTime.TryParse(r.S("createTime"), out var t) && t >= from);
            if (DateTime.TryParse(q.S("createTimeEnd"), out var to)) rows = rows.Where(r => DateTime.TryParse(r.S("createTime"), out var t) && t <= to);
            return Nearest(rows, q, r => r.D("latitude"), r => r.D("longitude"));
        }

        app.MapPost("/mobile/api/sfa/amapcustomer/search", async (HttpRequest req) =>
        {
            var page = Db.Page(Search(await Db.BodyAsync(req)).ToList(), req);
            return Out(Paged(page.Items, page.Total), req);
        });
        app.MapPost("/mobile/api/sfa/amapcustomer/search/count", async (HttpRequest req) =>
            Db.Json((long)Search(await Db.BodyAsync(req)).Count()));
        // ICustomerApi.GetMissingControlCustomerAsync -> MisControlCustomerDto
        app.MapGet("/mobile/api/sfa/amapcustomer/{id:long}", (long id, HttpRequest req) =>
            Customers().FirstOrDefault(r => r.L("id") == id) is { } row ? Out(row, req) : Db.Error(404, "CustomerNotFound", "客户不存在"));
        // ICustomerApi.ExistMisControlCustomerAsync: whether the place is still there (a closed
        // one is offered for clearing); CleanMisControlCustomerAsync takes it off the list
        app.MapGet("/mobile/api/sfa/amapcustomer/exist/{id:long}", (long id) =>
            Db.Json(Customers().Any(r => r.L("id") == id && !r.B("isShutdown"))));
        app.MapPost("/mobile/api/sfa/amapcustomer/clean/{id:long}", (long id) =>
            Db.Json(Db.List("amapCustomers").Remove(Customers().FirstOrDefault(r => r.L("id") == id))));
    }

    // ---- what a customer's detail page shows beside the customer -----------------------------

    static void MapCustomerFacts(WebApplication app)
    {
        // IVisitApi.GetCustomerTimelineAsync: the CustomerTimeline rows of the customers (or of
        // the standard customer's terminals) in the date range, by day, the latest first
        app.MapPost("/mobile/api/basedata/customers/timeline", async (HttpRequest req) =>
        {
            var q = await Db.BodyAsync(req);
            var ids = (q["custIds"] as JsonArray)?.Select(Db.Str).ToHashSet() ?? new HashSet<string>();
            if (q.L("stdCustId") > 0)
                ids.UnionWith(Db.Table("Customer").Rows().Where(c => c.L("stdCustId") == q.L("stdCustId")).Select(c => c.S("id")));
            DateTime? from = DateTime.TryParse(q.S("beginDate"), out var b) ? b : null, to = DateTime.TryParse(q.S("endDate"), out var e) ? e : null;
            var items = Db.Table("CustomerTimeline").Rows().Where(t => ids.Contains(t.S("custId")) && DateTime.TryParse(t.S("actionTime"), out _))
                .Select(t => (Row: t, Time: DateTime.Parse(t.S("actionTime"))))
                .Where(t => (from == null || t.Time >= from) && (to == null || t.Time < to.Value.Date.AddDays(1)))
                .OrderByDescending(t => t.Time).ToList();
            return Db.ListOf(items.GroupBy(t => t.Time.Date).Select(g => Db.Obj(("date", g.Key.ToString("yyyy-MM-ddTHH:mm:ss")),
                ("items", Db.Arr(g.Select(t => t.Row))))));
        });

        // ICustomerApi.QueryCpCustomerBusinessItemListAsync (custIds) and QueryBusinessItemListAsync
        // (the food detail, custId): the lines of the customers' last and second-last delivery orders
        app.MapPost("/mobile/api/sale/sedos/mobile/search/tradeitemlist", (HttpRequest req) => TradeItems(req.Query["custId"].ToHashSet()));
        app.MapPost("/mobile/api/sale/sedos/search/tradeitemlist", (HttpRequest req) => TradeItems(req.Query["custIds"].ToHashSet()));
        static IResult TradeItems(HashSet<string> ids)
        {
            var orders = Db.Table("SedoOrder").Rows().Where(o => ids.Contains(o.S("custId")))
                .OrderByDescending(o => o.S("doBillDate") ?? o.S("createTime")).ToList();
            JsonArray Lines(JsonObject order) => order == null ? new JsonArray()
                : Db.Arr(Db.Table("SedoOrderDetail").Rows().Where(d => d.L("billId") == order.L("id")));
            return Db.Json(Db.Obj(("firstTradeItemList", Lines(orders.ElementAtOrDefault(0))), ("secondTradeItemList", Lines(orders.ElementAtOrDefault(1)))));
        }

        // ICustomerApi.GetCustomerSKuInfo: of the products on sale, how many the customer has
        // bought (its order lines) -> CustomerSKuInfo
        app.MapGet("/mobile/api/basedata/customers/standardmarket/rate", (HttpRequest req) =>
        {
            var custId = long.TryParse(req.Q("custId"), out var c) ? c : 0;
            var customer = Db.Table("Customer").Rows().FirstOrDefault(r => r.L("id") == custId);
            var products = Db.Table("Product").Rows().Where(p => p.B("isValid") && !p.B("isForbidSale")
                && (customer == null || p.L("businessLineId") == customer.L("bussLineId"))).Select(p => p.S("id")).ToHashSet();
            var orderIds = Db.Table("SedoOrder").Rows().Where(o => o.L("custId") == custId).Select(o => o.L("id"))
                .Concat(Db.Table("SaleOrder").Rows().Where(o => o.L("custId") == custId).Select(o => o.L("id"))).ToHashSet();
            var bought = Db.Table("SedoOrderDetail").Rows().Concat(Db.Table("SaleOrderDetail").Rows())
                .Where(d => orderIds.Contains(d.L("billId")) && products.Contains(d.S("prodId"))).Select(d => d.S("prodId")).Distinct().Count();
            return Db.Json(Db.Obj(("id", custId), ("type", customer?.L("stdCustId") == custId ? 2 : 1), ("prodCount", products.Count),
                ("marketProdCount", bought), ("saleRate", products.Count == 0 ? 0 : Math.Round(100.0 * bought / products.Count, 2))));
        });

        // ICustomerApi.QueryCompetionPrdouctListAsync: the competitors' products seen at a customer
        app.MapPost("/mobile/api/basedata/competitivematerial/mobile/_search", async (HttpRequest req) =>
        {
            var q = await Db.BodyAsync(req);
            var rows = Db.List("competitiveMaterials").Rows().Where(r => (q.L("custId") == 0 || r.L("custId") == q.L("custId"))
                    && (!q.B("isValid") || r.B("isValid")) && InList(q, "ids", r.S("id")) && InList(q, "productlineIds", r.S("competitiveProductLineId"))
                    && InList(q, "factoryIds", r.S("competitiveFactoryId")) && InList(q, "brandIds", r.S("competitiveBrandId"))
                    && InList(q, "riceCategoryIds", r.S("competitiveRiceCategoryId")) && InList(q, "specIds", r.S("competitiveSpecId")))
                .Where(r => Has(r.S("name"), q.S("nameCode")));
            return Db.ListOf(Db.Page(rows.ToList(), req).Items);
        });
        // ICustomerApi.QueryCompetionProuctDetailAsync: one of them (CompetionProductDto)
        app.MapGet("/mobile/api/basedata/competitivematerial/mobile/{id:long}", (long id, HttpRequest req) =>
            Db.List("competitiveMaterials").Rows().FirstOrDefault(r => r.L("id") == id) is { } row
                ? Out(row, req) : Db.Error(404, "CompetitiveMaterialNotFound", "竞品不存在"));
        // ICustomerApi.QueryCompetionFactoriesAsync: the competitors' manufacturers
        // ("competitiveFactories", each with the product lines it makes), those of the
        // condition's product lines (productlineIds) -> List<CompetionFactoryDto>
        app.MapPost("/mobile/api/basedata/competitivefactory/lookup", async (HttpRequest req) =>
        {
            var q = await Db.BodyAsync(req);
            var rows = Db.List("competitiveFactories").Rows().Where(r => (!q.B("isValid") || r.B("isValid")) && InList(q, "ids", r.S("id"))
                    && InList(q, "productlineIds", null, (r["productlineIds"] as JsonArray)?.Select(Db.Str) ?? Enumerable.Empty<string>()))
                .Where(r => Has(r.S("name"), q.S("nameCode")) || Has(r.S("code"), q.S("nameCode")));
            return Db.ListOf(Db.Page(rows.ToList(), req).Items);
        });
    }

    // ---- a new terminal customer as the downloads serve it ------------------------------

    /// <summary>
    /// Completes the "Customer" row of a customer the app created (CustomerDetailDto) with what
    /// the downloads and lists read from it: the branch (a consumer-goods one, CustomerCpCreateDto,
    /// sends its branchId as is), the main contact's address, contactor,
    /// phone and region, the position and pin code of CustomerExt and its first photo; and adds
    /// its contacts, photos and salesmen as CustomerAddress, CustomerPhoto and CustomerEmployeeRel
    /// rows.
    /// </summary>
    public static void Flatten(JsonObject row, JsonObject body)
    {
        var id = row.L("id");
        var ext = Ext(body);
        if (body["compBranchId"] != null) row["branchId"] = body.L("compBranchId");
        if (MainContact(body) is { } main)
        {
            row["address"] = main.S("address");
            row["contactor"] = main.S("custContactor");
            row["telePhone"] = main.S("contactTel");
            row["regionId"] = main.L("regionId");
            row["regionFullPath"] = main.S("fullRegionId");
            row["regionFullName"] = main.S("fullRegionName");
        }
        foreach (var name in new[] { "longitude", "latitude", "pinCode", "isImageStore", "isChain", "chainId", "chainName", "customerLable", "customerLableName", "isDalviTorCust" })
            if (ext[name] is JsonValue value) row[name] = value.DeepClone();
        var photos = Children(body, "customerPhotos").ToList();
        if (photos.FirstOrDefault() is { } photo)
        {
            row["photoKey"] = photo.S("photoKey");
            row["photoUrl"] = photo.S("photoUrl") ?? photo.S("photoPathUrl");
        }
        var now = Db.Now();
        foreach (var c in Children(body, "custContact"))
            Db.Table("CustomerAddress").Add(Db.Obj(("id", Db.NextId()), ("custId", id), ("addressType", c.L("addrTypeId")), ("address", c.S("address")),
                ("contactor", c.S("custContactor")), ("telephone", c.S("contactTel")), ("regionId", c.L("regionId")), ("fullRegionId", c.S("fullRegionId")),
                ("isValid", true), ("createTime", now), ("modifyTime", now)));
        foreach (var p in photos)
            Db.Table("CustomerPhoto").Add(Db.Obj(("id", Db.NextId()), ("custId", id), ("photoTypeId", p.L("photoTypeId")), ("photoKey", p.S("photoKey")),
                ("keySrcType", p.S("keySrcType")), ("photoUrl", p.S("photoUrl") ?? p.S("photoPathUrl")), ("photoName", p.S("photoName")),
                ("isValid", true), ("createTime", now), ("modifyTime", now)));
        foreach (var e in Children(body, "customerEmployeesRel"))
            Db.Table("CustomerEmployeeRel").Add(Db.Obj(("id", Db.NextId()), ("custId", id), ("empId", e.L("empId")), ("productLineId", e.L("productLineId")),
                ("isDefault", e.B("isDefault")), ("isDeleted", false), ("isValid", true), ("createTime", now), ("modifyTime", now)));
    }

    // ---- helpers -------------------------------------------------------------------------

    /// <summary>The JSON answer, with the seeded pictures' addresses (relative, "/files/...")
    /// made absolute on the server the app called.</summary>
    static IResult Out(JsonNode node, HttpRequest req)
    {
        node = node?.DeepClone();
        void Walk(JsonNode n)
        {
            if (n is JsonObject o)
                foreach (var (key, value) in o.ToList())
                {
                    if (value is JsonValue v && v.TryGetValue<string>(out var text) && text.StartsWith("/files/")) o[key] = AppEndpoints.BaseUrl(req) + text;
                    else Walk(value);
                }
            else if (n is JsonArray a) foreach (var item in a) Walk(item);
        }
        Walk(node);
        return Db.Json(node);
    }

    static JsonObject Paged(IEnumerable<JsonObject> items, int total) => Db.Obj(("totalCount", total), ("items", Db.Arr(items)));

    static JsonObject Ext(JsonObject r) => r["customerExt"] as JsonObject ?? new JsonObject(Db.NodeOptions);

    static JsonObject MainContact(JsonObject r) =>
        Children(r, "custContact").OrderByDescending(c => c.L("addrTypeId") == 1).FirstOrDefault();

    static IEnumerable<JsonObject> Children(JsonObject r, string name) => (r[name] as JsonArray)?.OfType<JsonObject>() ?? Enumerable.Empty<JsonObject>();

    static double D(this JsonObject o, string name) =>
        double.TryParse(o.S(name), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var v) ? v : 0;

    /// <summary>The text contains the word (an unset word matches everything).</summary>
    static bool Has(string text, string word) => string.IsNullOrEmpty(word) || text?.Contains(word, StringComparison.OrdinalIgnoreCase) == true;

    /// <summary>The value (or one of the values) is in the condition's list; an unset or empty
    /// list matches everything.</summary>
    static bool InList(JsonObject q, string name, string value, IEnumerable<string> values = null)
    {
        if (q[name] is not JsonArray list || list.Count == 0) return true;
        var set = list.Select(Db.Str).ToHashSet(StringComparer.OrdinalIgnoreCase);
        return values != null ? values.Any(v => v != null && set.Contains(v)) : value != null && set.Contains(value);
    }

    /// <summary>With a position in the condition (latitude/longitude), the rows nearest first,
    /// each with its "distance" in metres; else as they are.</summary>
    static IEnumerable<JsonObject> Nearest(IEnumerable<JsonObject> rows, JsonObject q, Func<JsonObject, double> lat, Func<JsonObject, double> lng)
    {
        var (la, ln) = (q.D("latitude"), q.D("longitude"));
        if (la == 0 && ln == 0) return rows;
        return rows.Select(r =>
        {
            var copy = r.Clone();
            copy["distance"] = lat(r) == 0 && lng(r) == 0 ? null : Math.Round(Metres(la, ln, lat(r), lng(r)));
            return copy;
        }).OrderBy(r => r["distance"] == null ? double.MaxValue : r.D("distance"));
    }

    static double Metres(double lat1, double lng1, double lat2, double lng2)
    {
        static double Rad(double d) => d * Math.PI / 180;
        var a = Math.Pow(Math.Sin(Rad(lat2 - lat1) / 2), 2) + Math.Cos(Rad(lat1)) * Math.Cos(Rad(lat2)) * Math.Pow(Math.Sin(Rad(lng2 - lng1) / 2), 2);
        return 6371000 * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
    }

    static string Name(string table, long id) => id == 0 ? null : Db.Table(table).Rows().FirstOrDefault(r => r.L("id") == id)?.S("name");

    /// <summary>The name of a list-of-values code among the types whose code ends with the
    /// suffix (KAHotelCustType, KAOnLineCustType ... for "CustType").</summary>
    static string LovName(string typeSuffix, string code) => string.IsNullOrEmpty(code) ? null : Db.Table("LovValue").Rows()
        .FirstOrDefault(r => r.S("lovTypeCode")?.EndsWith(typeSuffix) == true && r.S("code") == code)?.S("name");

    /// <summary>A code as the filters send it: bare and as "LovTypeCode:code" of each type
    /// (ending with the suffix) that has it.</summary>
    static IEnumerable<string> LovKeys(string typeSuffix, string code) => string.IsNullOrEmpty(code) ? Enumerable.Empty<string>()
        : Db.Table("LovValue").Rows().Where(r => r.S("lovTypeCode")?.EndsWith(typeSuffix) == true && r.S("code") == code)
            .Select(r => r.S("lovTypeCode") + ":" + code).Append(code);

    static string EmployeeNames(long custId) => string.Join(",", Db.Table("CustomerEmployeeRel").Rows()
        .Where(r => r.L("custId") == custId && !r.B("isDeleted"))
        .Select(r => Name("Employee", r.L("empId"))).Where(n => n != null));
}
