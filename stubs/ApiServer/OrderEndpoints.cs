// Stand-in for the app's REST server: the order lists, cancelling, price approval, receivables and
// printing of jobs 7 and 16 (ISedoOrderApi, ISaleOrderApi, ICustomerApi), the customer detail's
// statistics and orders of a day (IVisitApi, ISedoOrderApi), the order form's promotion plans,
// product bind rules, shop promotions (促销专区, full gifts) and product costs, a bill's flow steps,
// a shop's month and the receiving codes' pictures. Orders are the rows of the tables SedoOrder (pick-up
// bills) and SaleOrder (sale orders): the seeded ones and those the bulk uploads keep
// (SyncEndpoints); an order's lines are its rows in SedoOrderDetail / SaleOrderDetail, else the
// lines of its last upload ("uploadedOrders").
using System.Globalization;
using System.Text.Json.Nodes;

namespace ApiServer;

public static class OrderEndpoints
{
    sealed record Kind(string Table, string DetailTable, string Lines);

    static readonly Kind Sedo = new("SedoOrder", "SedoOrderDetail", "seDoDetls");
    static readonly Kind Sale = new("SaleOrder", "SaleOrderDetail", "saleOrderDetls");

    static readonly Dictionary<long, string> StatusNames = new()
    {
        [1] = "作废", [2] = "新建", [3] = "审核", [4] = "执行中", [5] = "自动关闭", [6] = "手动关闭", [7] = "过账", [14] = "审核中", [20] = "完成"
    };

    public static void Map(WebApplication app)
    {
        MapBillViews(app);
        // ISedoOrderApi.GetOrderListAsync: SedoOrderQueryCondition -> List<SedoOrderItemDto>
        app.MapPost("/mobile/api/sale/sedos/pagelist", (Delegate)(async (HttpContext ctx) =>
            Db.ListOf(Db.Page(Orders(Sedo, ctx, await Db.BodyAsync(ctx.Request)), ctx.Request).Items.Select(o => SedoItem(o)))));
        // ISedoOrderApi.GetApprovalListAsync (price approval): -> List<SedoOrderSearchItemDto>
        app.MapPost("/mobile/api/sale/sedos/approvallist", (Delegate)(async (HttpContext ctx) =>
            Db.ListOf(Db.Page(Orders(Sedo, ctx, await Db.BodyAsync(ctx.Request)), ctx.Request).Items.Select(ApprovalItem))));
        // ISaleOrderApi.GetOrderDateAsync: -> List<OrderDateSummaryDto>, a total per bill date
        app.MapPost("/mobile/api/sale/saleorder/mobile/getlist/date", (Delegate)(async (HttpContext ctx) =>
            Db.ListOf(ByDate(Orders(Sale, ctx, await Db.BodyAsync(ctx.Request)), null))));
        // ISaleOrderApi.GetOrderListAsync: -> List<SaleOrderMobileQueryRetDto>, the page grouped by
        // date; a DoBillDateFrom without DoBillDateTo is that one day (the list loads a date group)
        app.MapPost("/mobile/api/sale/saleorder/mobile/getlist/list", (Delegate)(async (HttpContext ctx) =>
        {
            var condition = await Db.BodyAsync(ctx.Request);
            if (condition["doBillDateTo"] == null) condition["doBillDateTo"] = condition["doBillDateFrom"]?.DeepClone();
            return Db.ListOf(ByDate(Db.Page(Orders(Sale, ctx, condition), ctx.Request).Items, SaleItem));
        }));

        // Saving a bill made online: ISedoOrderApi.CreateAsync / UpdateAsync, ISaleOrderApi.CreateAsync
        // (SeDoCreateOrUpdateDto / SaleOrderCreateOrUpdateDto -> SeDoQueryRetDto / SaleOrderQueryRetDto)
        app.MapPost("/mobile/api/sale/sedos", (Delegate)((HttpContext ctx) => SaveAsync(Sedo, ctx, 0, "DO")));
        app.MapPut("/mobile/api/sale/sedos/{id:long}", (HttpContext ctx, long id) => SaveAsync(Sedo, ctx, id, "DO"));
        // ISedoOrderApi.GetAsync: a bill to edit (SeDoEditRetDto), with its lines and print log
        app.MapGet("/mobile/api/sale/sedos/{id:long}", (long id) =>
        {
            if (Row(Sedo.Table, id) is not { } order) return Db.Json((JsonNode)null);
            var lines = Lines(Sedo, order);
            var bill = Header(Sedo, order, lines);
            var customer = Customer(order);
            bill["custTypeId"] = customer?.L("custTypeId") ?? 0;
            bill["custChannelTypeId"] = customer?.L("custChannelTypeId") ?? 0;
            bill["addressId"] = order.L("addressId");
            bill["seDoDetls"] = Db.Arr(lines);
            bill["seDoPrintLogs"] = Db.Arr(PrintLogs(Sedo, id));
            return Db.Json(bill);
        });
        app.MapPost("/mobile/api/sale/saleorder/mobile/create", (Delegate)((HttpContext ctx) => SaveAsync(Sale, ctx, 0, "SO")));

        // Details: ISedoOrderApi.GetSedoDetailAsync -> SedoDetailResult, ISaleOrderApi.GetDetailAsync
        // -> SaleOrderMobileRetDto; the bill with its lines and status log
        app.MapPost("/mobile/api/sale/sedos/mobile/getsedodetl", (HttpRequest req) => Detail(Sedo, req, "seDoMobileDetlDtos", "seDoMobileLogDtos"));
        app.MapPost("/mobile/api/sale/saleorder/mobile/getdetl", (HttpRequest req) => Detail(Sale, req, "saleOrderMobileDetlDtos", "saleOrderMobileLogDtos"));

        // ISedoOrderApi.GetOrderRecorderDateAsync (a customer's order days): OrderRecordsDateQueryCondition
        // -> the distinct bill dates of the customer's valid pick-up bills in the range
        app.MapPost("/mobile/api/sale/sedos/mobile/search/currentmonthbilldatelist", async (HttpRequest req) =>
        {
            var c = await Db.BodyAsync(req);
            var (from, to) = (Date(c, "doBillDateFrom")?.Date, Date(c, "doBillDateTo")?.Date);
            return Db.Json(new JsonArray(Db.Table(Sedo.Table).Rows()
                .Where(o => o.L("custId") == c.L("custID") && Status(o) != 1)
                .Select(o => Date(o, "doBillDate")?.Date).Where(d => d != null && (from == null || d >= from) && (to == null || d <= to))
                .Distinct().OrderBy(d => d).Select(d => (JsonNode)JsonValue.Create(d!.Value.ToString("yyyy-MM-ddT00:00:00"))).ToArray()));
        });

        // The customer detail's statistics: IVisitApi.GetCustomerStatisticsInfo (a customer) and
        // GetCpStandardCustomerStatisticsInfo (a standard customer's terminals) -> CustomerStatisticsDto
        app.MapGet("/mobile/api/sale/sedos/mobile/sedostatic", (HttpRequest req) =>
            Db.Json(Statistics(new List<long> { long.TryParse(req.Q("custId"), out var id) ? id : 0 }, 0)));
        // ICustomerApi.GetSubsidiaryCustomerStatisticsAsync (a subsidiary customer) -> SubsidiaryCustomerStatisticsDto
        app.MapGet("/mobile/api/sale/sedos/subsidiary/mobile/sedostatic", (HttpRequest req) =>
            Db.Json(Statistics(new List<long> { long.TryParse(req.Q("custId"), out var id) ? id : 0 }, 0)));
        app.MapGet("/mobile/api/sale/sedos/mobile/stdcust/sedostatic", (HttpRequest req) =>
            Db.Json(Statistics(req.Query["custIds"].Select(v => long.TryParse(v, out var id) ? id : 0).Where(id => id != 0).ToList(),
                long.TryParse(req.Q("stdCustId"), out var std) ? std : 0)));
        // ISedoOrderApi.GetSalesInfoAsync (the customer detail's orders of a day): SalesInfoQueryCondition
        // -> List<SalesInfoDto>, the customer's valid pick-up bills from DateFrom to DateTo (else
        // BeginDate to EndDate), oldest first
        app.MapPost("/mobile/api/sale/sedos/_search/_custsaleinfo", async (HttpRequest req) =>
        {
            var c = await Db.BodyAsync(req);
            DateTime? Bound(string name, string other) => Date(c, name) is { Year: > 1 } d ? d : Date(c, other) is { Year: > 1 } e ? e : null;
            var (from, to) = (Bound("dateFrom", "beginDate"), Bound("dateTo", "endDate"));
            return Db.ListOf(Db.Table(Sedo.Table).Rows()
                .Where(o => o.L("custId") == c.L("custId") && Status(o) != 1 && Date(o, "doBillDate") is { } d && (from == null || d >= from) && (to == null || d <= to))
                .OrderBy(o => Date(o, "doBillDate")).Select(o => Db.Obj(("custId", o.L("custId")), ("doBillDate", o.S("doBillDate")), ("billNo", o.S("billNo")),
                    ("totalAmount", (double)Total(o, Lines(Sedo, o))), ("empId", o.L("empId")), ("empName", o.S("empName") ?? o.S("createUserName")))));
        });

        // Cancelling: SedoDestoryParam / SaleOrderBatchUpdateDto -> OrderOperateResult
        app.MapPut("/mobile/api/sale/sedos/cancel", (Delegate)((HttpContext ctx) => CancelAsync(Sedo, ctx)));
        app.MapPut("/mobile/api/sale/saleorder/cancel", (Delegate)((HttpContext ctx) => CancelAsync(Sale, ctx)));

        // Printing: BillPrintDataQueryCondition -> one print row per line; BillPrintLogDto -> a print log per bill
        app.MapPost("/mobile/api/sale/sedos/search/print", (Delegate)((HttpContext ctx) => PrintDataAsync(Sedo, ctx)));
        app.MapPost("/mobile/api/sale/saleorder/search/print", (Delegate)((HttpContext ctx) => PrintDataAsync(Sale, ctx)));
        app.MapPost("/mobile/api/sale/sedos/printlog/create", (Delegate)((HttpContext ctx) => PrintLogAsync(Sedo, ctx)));
        app.MapPost("/mobile/api/sale/saleorder/printlog/create", (Delegate)((HttpContext ctx) => PrintLogAsync(Sale, ctx)));

        // ICustomerApi receivables: QueryReceivableCondition -> PagedResultDto<QueryReceivableDto> / ReceivableSummaryDto
        app.MapPost("/mobile/api/sale/account/customercredits/_mobile/_search", (Delegate)(async (HttpContext ctx) =>
            Db.Paged(Db.Page(Credits(ctx, await Db.BodyAsync(ctx.Request)), ctx.Request))));
        app.MapPost("/mobile/api/sale/account/customercredits/_mobile/_summary", (Delegate)(async (HttpContext ctx) =>
        {
            var credits = Credits(ctx, await Db.BodyAsync(ctx.Request));
            return Db.Json(Db.Obj(("customers", credits.Count), ("receviableAmount", (double)(credits.Sum(c => Num(c, "sum")) * 10000))));
        }));

        // ICustomerApi.CpCustomerSearchAsync (the bill's customer pick): CpCustomerQueryCondition ->
        // PagedResultDto<CustomerQueryRetDto>, the valid consumer-goods customers of the user's
        // company by name or code, short name or address, paged by PageNum / PageSize
        app.MapPost("/mobile/api/basedata/customers/list", (Delegate)(async (HttpContext ctx) =>
        {
            var c = await Db.BodyAsync(ctx.Request);
            var rows = Customers(ctx, c, ConsumerGoods);
            var size = c.L("pageSize") is > 0 and var s ? (int)s : 20;
            var num = c.L("pageNum") is > 1 and var n ? (int)n : 1;
            return Db.Json(Db.Obj(("totalCount", rows.Count), ("items", Db.Arr(rows.Skip((num - 1) * size).Take(size)))));
        }));
        // ICustomerApi.FbCustomerSearchAsync (the food bill's customer pick): CustomerQueryCondition
        // -> PagedResultDto<CustomerQueryRetDto>, the food customers likewise, paged by the query
        app.MapPost("/mobile/api/basedata/customers/mobile/fbsearch", (Delegate)(async (HttpContext ctx) =>
            Db.Paged(Db.Page(Customers(ctx, await Db.BodyAsync(ctx.Request), Food), ctx.Request))));

        // ICustomerApi.GetCpCustomerAsync (the picked customer on the bill): the customer with its
        // detail row, branch, names, price set, contacts, addresses, salesmen and credit
        app.MapGet("/mobile/api/basedata/customers/cp/{id:long}", (long id) =>
            Row("Customer", id) is { } customer ? Db.Json(CustomerDetail(customer)) : Db.Error(400, "CustomerNotFound", "客户不存在"));

        // ICustomerApi.GetCustomerDetail (the food bill's picked customer): CustomerDetailDto, its
        // contacts being the customer's addresses
        app.MapGet("/mobile/api/basedata/customers/_mobile/{id:long}", (long id) =>
        {
            if (Row("Customer", id) is not { } customer) return Db.Error(400, "CustomerNotFound", "客户不存在");
            var detail = CustomerDetail(customer);
            detail["compBranchId"] = customer.L("branchId");
            detail["compBranchInfo"] = Row("Branch", customer.L("branchId"))?.Clone();
            detail["custContact"] = Db.Arr(Db.Table("CustomerAddress").Rows().Where(a => a.L("custId") == id).Select(a => Db.Obj(
                ("id", a.L("id")), ("custId", id), ("addrTypeId", a.L("addressType")), ("regionId", a.L("regionId")), ("address", a.S("address")),
                ("custContactor", a.S("contactor")), ("contactTel", a.S("telephone")), ("fullRegionId", a.S("fullRegionId")))));
            detail["customerEmployeesRel"] = detail["customerEmployeesRels"]?.DeepClone();
            detail["addressInfo"] = Db.Obj(("latitude", customer["latitude"]?.DeepClone()), ("longitude", customer["longitude"]?.DeepClone()), ("address", customer.S("address")));
            return Db.Json(detail);
        });

        // ISedoOrderApi.MatchPromotionAsync: PromotionPlanMatchRequest -> the valid plans (seed
        // "PromotionPlan") of the distributor for the products
        app.MapPost("/mobile/api/basedata/PromotionPlan/match", async (HttpRequest req) =>
        {
            var body = await Db.BodyAsync(req);
            var products = Ids(body, "productIds");
            var today = DateTime.Today;
            return Db.ListOf(Db.Table("PromotionPlan").Rows()
                .Where(p => p.L("distributorId") == 0 || p.L("distributorId") == body.L("distributorId"))
                .Where(p => products.Count == 0 || products.Contains(p.L("productId")))
                .Where(p => DateTime.Parse(p.S("validFrom")) <= today && today <= DateTime.Parse(p.S("validTo"))));
        });
        // ISedoOrderApi.RequestBindRuleAsync: ProductBindRuleRequestDto -> the rules (seed
        // "ProductBindRule") of the distributors or branches that hold one of the products
        app.MapPost("/mobile/api/basedata/product/grouprule/list", async (HttpRequest req) =>
        {
            var body = await Db.BodyAsync(req);
            var (distributors, branches, products) = (Ids(body, "distributorIds"), Ids(body, "branchIds"), Ids(body, "prodIds"));
            return Db.ListOf(Db.Table("ProductBindRule").Rows()
                .Where(r => distributors.Contains(r.L("distributorId")) || branches.Contains(r.L("branchId")) || (distributors.Count == 0 && branches.Count == 0))
                .Where(r => products.Count == 0 || (r["ruleDetails"] as JsonArray)?.OfType<JsonObject>().Any(d => products.Contains(d.L("productId"))) == true));
        });

        // ISedoOrderApi.SubmitPriceApproval (价格审批 同意 / 拒绝): ApprovalSubmitCondition (SedoId,
        // Content, ActionResult 1 agree / 2 refuse) -> true. A refusal needs its reason and ends the
        // approval (未通过); the approval passes (已通过) once as many users agreed as the bill
        // names approvers. Each decision is kept ("priceApprovals") for the bill's approval records.
        app.MapPost("/mobile/api/sale/sedos/priceapproval", (Delegate)(async (HttpContext ctx) =>
        {
            var body = await Db.BodyAsync(ctx.Request);
            if (Row(Sedo.Table, body.L("sedoId")) is not { } order) return Db.Error(400, "BillNotFound", $"单据 {body.L("sedoId")} 不存在");
            if (order.L("priceApprovalStatus") != 1) return Db.Error(400, "NotApproving", $"{order.S("billNo")} 不在审批中");
            var agree = body.L("actionResult") == 1;
            if (!agree && string.IsNullOrWhiteSpace(body.S("content"))) return Db.Error(400, "ReasonRequired", "请填写原因");
            var user = ctx.CurrentUser();
            Db.List("priceApprovals").Add(Db.Obj(("sedoId", order.L("id")), ("userId", user.L("id")), ("userAccount", user.S("userName")),
                ("userName", user.S("name")), ("content", body.S("content")), ("actionResult", agree ? 1 : 2), ("actionTime", Db.Now())));
            order["priceApprovalCount"] = Approvals(order.L("id")).Where(a => a.L("actionResult") == 1).Select(a => a.L("userId")).Distinct().Count();
            if (!agree) order["priceApprovalStatus"] = 3;
            else if (order.L("priceApprovalCount") >= Math.Max(1, (order["priceApprovalUserIds"] as JsonArray)?.Count ?? 0)) order["priceApprovalStatus"] = 2;
            order["modifyTime"] = Db.Now();
            return Db.Json(true);
        }));
        // ISedoOrderApi.QueryApprovalRecords: ApprovalRecordQueryCondition -> the bill's request
        // (its creator and reason) and the decisions on it, newest first
        app.MapPost("/mobile/api/sale/sedos/priceapproval/list", async (HttpRequest req) =>
        {
            var order = Row(Sedo.Table, (await Db.BodyAsync(req)).L("sedoId"));
            if (order == null || order.L("priceApprovalStatus") == 0) return Db.ListOf(Enumerable.Empty<JsonObject>());
            var creator = Auth.Users().FirstOrDefault(u => u.L("id") == order.L("createUserId"));
            return Db.ListOf(Approvals(order.L("id")).Select(a => Db.Obj(("userAccount", a.S("userAccount")), ("userName", a.S("userName")),
                    ("content", a.S("content")), ("actionResult", a.L("actionResult")), ("actionType", 2), ("actionTime", a.S("actionTime")),
                    ("actionResultDesc", a.L("actionResult") == 1 ? "同意" : "拒绝")))
                .Prepend(Db.Obj(("userAccount", creator?.S("userName")), ("userName", order.S("createUserName")), ("content", order.S("priceApprovalContent")),
                    ("actionResult", 0), ("actionType", 1), ("actionTime", order.S("createTime")), ("actionResultDesc", null)))
                .OrderByDescending(a => a.S("actionTime")));
        });

        // ISedoOrderApi.GetShopInfoAsync (价格审批 → 门店信息): StoresInfoDto, the customer (name, code,
        // type, its first photo) and the number, amount and weight (tons) of its valid pick-up bills
        // of this month, each with its change against last month in percent (0 without bills last month)
        app.MapGet("/mobile/api/sale/sedostatistic/cust/{custId:long}", (HttpRequest req, long custId) =>
        {
            var month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            (decimal Num, decimal Amount, decimal Weight) Of(DateTime from)
            {
                var bills = Db.Table(Sedo.Table).Rows().Where(o => o.L("custId") == custId && Status(o) != 1
                    && Date(o, "doBillDate") is { } d && d >= from && d < from.AddMonths(1)).ToList();
                return (bills.Count, bills.Sum(o => Total(o, Lines(Sedo, o))), bills.Sum(o => Lines(Sedo, o).Sum(l =>
                    Row("Product", l.L("prodId")) is { } p ? Num(l, "minUnitQty") / (Num(p, "minFactor") is > 0 and var f ? f : 1) * Num(p, "wgtFactor") : 0)));
            }
            var (now, last) = (Of(month), Of(month.AddMonths(-1)));
            static double Rate(decimal now, decimal last) => last == 0 ? 0 : (double)Math.Round((now - last) / last * 100, 2);
            var customer = Row("Customer", custId);
            var photo = Db.Table("CustomerPhoto").Rows().FirstOrDefault(p => p.L("custId") == custId)?.S("photoUrl");
            return Db.Json(Db.Obj(("custName", customer?.S("name")), ("custCode", customer?.S("code")), ("custTypeName", Row("CustomerType", customer?.L("custTypeId") ?? 0)?.S("name")),
                ("custPhotoUrl", photo?.StartsWith("/files/") == true ? AppEndpoints.BaseUrl(req) + photo : photo), ("monSedoNum", (double)now.Num), ("monSedoAmount", (double)now.Amount), ("monSedoWeight", (double)Math.Round(now.Weight, 4)),
                ("sedoNumDifferRate", Rate(now.Num, last.Num)), ("sedoAmountDifferRate", Rate(now.Amount, last.Amount)), ("sedoWeightDifferRate", Rate(now.Weight, last.Weight))));
        });

        // ISedoOrderApi.GetOmsFlowStatusAsync (bill detail → 流程状态; the app's route ends in a
        // space): List<OmsRoutingResultDto>, the bill's steps as far as its status has come (10
        // made, W10 checked, W20 picking, ... T50 signed for), each with the bill's lines
        app.MapGet("/mobile/api/sale/sedos/omsnode/{id}", (string id) =>
        {
            if (Row(Sedo.Table, long.TryParse(id.Trim(), out var billId) ? billId : 0) is not { } order) return Db.ListOf(Enumerable.Empty<JsonObject>());
            var reached = Status(order) switch { 3 or 5 or 6 => 2, 4 => 3, 7 => 5, 20 => 9, _ => 1 };
            var lines = Lines(Sedo, order);
            var nodes = new[] { "10", "W10", "W20", "W30", "W40", "T20", "T30", "T40", "T50" }.Take(reached).Select((code, index) => Db.Obj(
                ("id", billId * 10 + index), ("billId", billId), ("billNo", order.S("billNo")), ("nodeStatus", code),
                ("nodeOperator", order.S(index == 0 ? "createUserName" : "modifyUserName") ?? order.S("createUserName")),
                ("nodeOperationTime", index == 0 ? order.S("createTime") ?? order.S("doBillDate") : order.S("modifyTime") ?? order.S("createTime")),
                ("orderDetailList", Db.Arr(lines.Select(l => Db.Obj(("materialCode", l.S("prodCode")), ("materialName", l.S("prodName")), ("refPos", l.L("sNo").ToString()),
                    ("planQty", (double)Num(l, "quantity")), ("shipQty", index >= 4 ? (double)Num(l, "quantity") : 0), ("signQty", index >= 8 ? (double)Num(l, "quantity") : 0),
                    ("unit", l.L("unitId").ToString()), ("unitName", l.S("unitName")), ("qty", (double)Num(l, "quantity")))))))).ToList();
            return Db.ListOf(new[] { Db.Obj(("curRefNo", order.S("billNo")), ("executeOrderNo", order.S("billNo")), ("nodes", Db.Arr(nodes))) });
        });

        // ISedoOrderApi.GetSedoPurchaseGiftActivitiesAsync (the order form's promotions, 促销专区):
        // PurchaseGiftRequestDto (ProductIds narrow, PageNumber / PageSize) -> List<PurchaseGiftDto>,
        // each product of the shop promotions under way with the promotions it is in: a full gift
        // (with its units) or a special price (special or time-limited offer)
        app.MapPost("/mobile/api/Shop/promotion/simple", async (HttpRequest req) =>
        {
            var body = await Db.BodyAsync(req);
            var asked = Ids(body, "productIds");
            var running = RunningPromotions();
            var size = body.L("pageSize") is > 0 and var s ? (int)s : 10;
            return Db.ListOf(running.SelectMany(PromotionProducts).Distinct().Where(id => asked.Count == 0 || asked.Contains(id)).Select(id =>
            {
                var of = running.Where(p => PromotionProducts(p).Contains(id)).ToList();
                var gift = of.Any(p => p.S("type") == "gift");
                var product = Row("Product", id);
                var units = product == null ? new List<long>() : new List<long> { product.L("baseUnitId"), product.L("auxUnitId") }.Where(u => u > 0).Distinct().ToList();
                return Db.Obj(("prodId", id), ("isGift", gift), ("isSpecial", of.Any(p => p.S("type") != "gift")), ("isFullReduction", false),
                    ("giftUnitIds", Longs(gift ? units : new List<long>())), ("fullReductionUnitIds", new JsonArray()), ("pormotionIds", Longs(of.Select(p => p.L("id")))));
            }).Skip(((int)Math.Max(1, body.L("pageNumber")) - 1) * size).Take(size));
        });
        // ISedoOrderApi.ComputeFullGiftForSedoAsync: the bill (SeDoCreateOrUpdateDto) -> FullGiftDto,
        // the gifts of each full-gift promotion under way that the bill's normal lines of its
        // products reach: a step promotion (ruleType 1) gives the highest rule reached once, a
        // loop one (2) its rule once per threshold reached, up to its MaxLoopCount
        app.MapPost("/mobile/api/shop/promotion/gift", async (HttpRequest req) =>
        {
            var lines = ((await Db.BodyAsync(req))["seDoDetls"] as JsonArray)?.OfType<JsonObject>().Where(l => l.L("itemTypeId") is 0 or 12).ToList() ?? new List<JsonObject>();
            var gifts = new List<JsonObject>();
            foreach (var promotion in RunningPromotions().Where(p => p.S("type") == "gift"))
            {
                var products = PromotionProducts(promotion).ToHashSet();
                var amount = lines.Where(l => products.Contains(l.L("prodId"))).Sum(l => Num(l, "amount") is > 0 and var a ? a : Num(l, "price") * Num(l, "quantity"));
                var rules = (promotion["rules"] as JsonArray)?.OfType<JsonObject>().Where(r => Num(r, "threshold") > 0 && amount >= Num(r, "threshold")).OrderBy(r => Num(r, "threshold")).ToList();
                if (rules is not { Count: > 0 }) continue;
                var rule = promotion.L("ruleType") == 2 ? rules[0] : rules[^1];
                var times = promotion.L("ruleType") == 2 ? Math.Floor(amount / Num(rule, "threshold")) : 1;
                if (rule.L("maxLoopCount") > 0) times = Math.Min(times, rule.L("maxLoopCount"));
                foreach (var g in (rule["gifts"] as JsonArray)?.OfType<JsonObject>() ?? Enumerable.Empty<JsonObject>())
                {
                    var product = Row("Product", g.L("productId"));
                    gifts.Add(Db.Obj(("shopProductId", g.L("productId")), ("productId", g.L("productId")), ("productName", product?.S("name")), ("productCode", product?.S("code")),
                        ("shopProductUnitId", product?.L("baseUnitId") ?? 0), ("unitId", product?.L("baseUnitId") ?? 0), ("unitName", product?.S("baseUnit")),
                        ("quantity", (double)(Num(g, "count") * times)), ("isWholeGift", false), ("promitionId", promotion.L("id")), ("promitionName", promotion.S("name")),
                        ("promitionStartTime", promotion.S("startTime")), ("promitionEndTime", promotion.S("endTime")), ("ruleId", rule.L("id")), ("isDefault", true), ("enableChange", false),
                        ("promitionDescs", new JsonArray((JsonNode)$"满{Text(Num(rule, "threshold"))}元赠{product?.S("name")}×{Text(Num(g, "count"))}{product?.S("baseUnit")}"))));
                }
            }
            return Db.Json(Db.Obj(("gifts", Db.Arr(gifts)), ("fullReductions", new JsonArray())));
        });

        // IPromotionApi.QueryFullGifActivitiesAsync (the full-gift activities of the order form and
        // its rule popup): PurchaseGiftRequestDto (ProductIds narrow, PageNumber / PageSize page) ->
        // List<FullGiftActivityDto>, each full-gift promotion under way with its descriptions and
        // rules (threshold, hits, loop limit, total: its products' totals, gifts with their units)
        app.MapPost("/mobile/api/shop/promotion/desc", async (HttpRequest req) =>
        {
            var body = await Db.BodyAsync(req);
            var asked = Ids(body, "productIds");
            static IEnumerable<JsonObject> Members(JsonObject o, string name) => (o[name] as JsonArray)?.OfType<JsonObject>() ?? Enumerable.Empty<JsonObject>();
            var activities = RunningPromotions().Where(p => p.S("type") == "gift" && (asked.Count == 0 || PromotionProducts(p).Any(asked.Contains))).Select(promotion =>
            {
                var total = Members(promotion, "products").Sum(p => Num(p, "totalCount"));
                var rules = Members(promotion, "rules").Select(rule => (Rule: rule, Gifts: Members(rule, "gifts").Select(g => (Gift: g, Product: Row("Product", g.L("productId")))).ToList())).ToList();
                return Db.Obj(("id", promotion.L("id")), ("startTime", promotion.S("startTime")), ("endTime", promotion.S("endTime")),
                    ("desc", new JsonArray(rules.Select(r => (JsonNode)$"满{Text(Num(r.Rule, "threshold"))}元赠{string.Join("、", r.Gifts.Select(g =>
                        $"{g.Product?.S("name")}×{Text(Num(g.Gift, "count"))}{g.Product?.S("baseUnit")}"))}").Prepend(promotion.S("name")).ToArray())),
                    ("rules", Db.Arr(rules.Select(r => Db.Obj(("startTime", promotion.S("startTime")), ("endTime", promotion.S("endTime")), ("promotionId", promotion.L("id")),
                        ("threshold", (double)Num(r.Rule, "threshold")), ("hitCount", (double)Num(r.Rule, "hitCount")), ("maxLoopCount", (double)Num(r.Rule, "maxLoopCount")),
                        ("totalCount", (double)total), ("gifts", Db.Arr(r.Gifts.Select(g => Db.Obj(("shopProductId", g.Gift.L("productId")), ("productName", g.Product?.S("name")),
                            ("shopProductUnitId", g.Product?.L("baseUnitId") ?? 0), ("unitName", g.Product?.S("baseUnit")), ("giftQty", (double)Num(g.Gift, "count")))))))))));
            }).ToList();
            var size = (int)body.L("pageSize");
            return Db.ListOf(size > 0 ? activities.Skip(((int)Math.Max(1, body.L("pageNumber")) - 1) * size).Take(size) : activities);
        });

        // ISedoOrderApi.QueryProductCostAsync (the confirm page's check of prices against costs):
        // QueryProductCostDto -> List<ProductCostDto>, the distributor's cost (seed "ProductCost",
        // per unit) of each product asked for that has one
        app.MapPost("/mobile/api/sale/other/product/cost", async (HttpRequest req) =>
        {
            var body = await Db.BodyAsync(req);
            var products = Ids(body, "prodIds");
            return Db.ListOf(Db.Table("ProductCost").Rows().Where(c => c.L("distributorId") == body.L("distributorId") && products.Contains(c.L("prodId")))
                .Select(c => Db.Obj(("prodId", c.L("prodId")), ("unitId", c.L("unitId")), ("prodCost", (double)Num(c, "cost")))));
        });

        // 收款码: the seeded codes' pictures ("/files/receivingcode/<name>", made absolute on this
        // server once it listens) are QR codes of the code's data, made here
        app.Lifetime.ApplicationStarted.Register(() =>
        {
            foreach (var code in Db.Table("DistributorReceivingCode").Rows().Where(c => c.S("fullCollectionCodePath")?.StartsWith("/files/") == true))
                code["fullCollectionCodePath"] = app.Urls.First().TrimEnd('/') + code.S("fullCollectionCodePath");
        });
        app.MapGet("/files/receivingcode/{name}", (string name) =>
            Db.Table("DistributorReceivingCode").Rows().FirstOrDefault(c => c.S("collectionCodePath") == "receivingcode/" + name) is { } code
                ? Results.Bytes(QrPng($"{code.S("code")} {code.S("name")} {code.S("branch")}"), "image/png")
                : Results.NotFound());
    }

    // ---- price approval, promotions, receiving codes ------------------------------------------

    static IEnumerable<JsonObject> Approvals(long sedoId) => Db.List("priceApprovals").Rows().Where(a => a.L("sedoId") == sedoId);

    static JsonArray Longs(IEnumerable<long> values) => new(values.Select(v => (JsonNode)JsonValue.Create(v)).ToArray());

    /// <summary>The shop promotions (seed "ShopPromotion") under way now; a time-limited offer's
    /// start and end are times of today.</summary>
    static List<JsonObject> RunningPromotions() =>
        Db.Table("ShopPromotion").Rows().Where(p => Date(p, "startTime") <= DateTime.Now && DateTime.Now <= Date(p, "endTime")).ToList();

    static IEnumerable<long> PromotionProducts(JsonObject promotion) =>
        (promotion["products"] as JsonArray)?.OfType<JsonObject>().Select(p => p.L("productId")) ?? Enumerable.Empty<long>();

    /// <summary>A PNG of the text's QR code.</summary>
    static byte[] QrPng(string text)
    {
        var matrix = new ZXing.QrCode.QRCodeWriter().encode(text, ZXing.BarcodeFormat.QR_CODE, 240, 240,
            new Dictionary<ZXing.EncodeHintType, object> { [ZXing.EncodeHintType.CHARACTER_SET] = "UTF-8" });
        using var bitmap = new SkiaSharp.SKBitmap(matrix.Width, matrix.Height);
        for (var y = 0; y < matrix.Height; y++)
        for (var x = 0; x < matrix.Width; x++)
            bitmap.SetPixel(x, y, matrix[x, y] ? SkiaSharp.SKColors.Black : SkiaSharp.SKColors.White);
        using var data = bitmap.Encode(SkiaSharp.SKEncodedImageFormat.Png, 100);
        return data.ToArray();
    }

    const long ConsumerGoods = 100000041, Food = 100000042;

    /// <summary>The valid customers of the user's company in the business line, by name or code,
    /// pinyin, short name or address.</summary>
    static List<JsonObject> Customers(HttpContext ctx, JsonObject c, long businessLine)
    {
        var company = ctx.CurrentUser().L("companyId");
        return Db.Table("Customer").Rows()
            .Where(r => r.L("companyId") == company && r.L("bussLineId") == businessLine && (r["isValid"] == null || r.B("isValid")))
            .Where(r => Contains(r.S("name"), c.S("codeOrName")) || Contains(r.S("code"), c.S("codeOrName")))
            .Where(r => Contains(r.S("pinCode"), c.S("pinCode")) && Contains(r.S("simpleName"), c.S("simpleName"))
                        && Contains(r.S("address"), c.S("customerAddress") ?? c.S("detalAddr")))
            .Select(CustomerItem).ToList();
    }

    static JsonObject CustomerItem(JsonObject r)
    {
        var branch = Row("Branch", r.L("branchId"));
        var contact = Db.Table("CustomerContact").Rows().FirstOrDefault(x => x.L("custId") == r.L("id"));
        return Db.Obj(("id", r.L("id")), ("code", r.S("code")), ("name", r.S("name")), ("bussLineId", r.L("bussLineId")),
            ("custChannelTypeId", r.L("custChannelTypeId")), ("custTypeId", r.L("custTypeId")), ("priceSetId", r.L("priceSetId") is > 0 and var ps ? ps : Db.Table("PriceSetCustomerRel").Rows().FirstOrDefault(x => x.L("customerId") == r.L("id"))?.L("priceSetId") ?? 0),
            ("compBranchId", r.L("branchId")), ("compBranchName", branch?.S("name")), ("distributorId", r.L("distributorId")),
            ("companyId", r.L("companyId")), ("custContactor", contact?.S("contactor") ?? r.S("contactor")), ("contactTel", contact?.S("telephone") ?? r.S("telePhone")),
            ("custAddr", r.S("address")), ("pinCode", r.S("pinCode")), ("longitude", r["longitude"]?.DeepClone()), ("latitude", r["latitude"]?.DeepClone()),
            ("sourceSysTypeId", r.L("sourceSysType")), ("isValid", true), ("createTime", r.S("createTime")), ("modifyTime", r.S("modifyTime")));
    }

    static JsonObject CustomerDetail(JsonObject customer)
    {
        var id = customer.L("id");
        var detail = customer.Clone();
        foreach (var (key, value) in Row("CustomerCpDetail", id) ?? Row("CustomerFbDetail", id) ?? new JsonObject())
            if (value != null) detail[key] = value.DeepClone();
        var item = CustomerItem(customer);
        var branch = Row("Branch", customer.L("branchId"));
        var credit = Db.Table("CustomerCredit").Rows().FirstOrDefault(c => c.L("custId") == id);
        var saleType = Db.Table("LovValue").Rows().FirstOrDefault(l => l.S("lovTypeCode") == "SaleType" && l.S("code") == (credit?.S("saleType") ?? "SD001"));
        detail["branchId"] = customer.L("branchId");
        detail["branchName"] = branch?.S("name");
        detail["priceSetId"] = item["priceSetId"]!.DeepClone();
        detail["priceSetName"] = Row("PriceSet", item.L("priceSetId"))?.S("name");
        detail["bussLineName"] = Row("BusinessLine", customer.L("bussLineId"))?.S("name");
        detail["custChannelTypeName"] = Row("CustomerChannelType", customer.L("custChannelTypeId"))?.S("name");
        detail["custTypeName"] = Row("CustomerType", customer.L("custTypeId"))?.S("name");
        detail["customerContacts"] = Db.Arr(Db.Table("CustomerContact").Rows().Where(c => c.L("custId") == id));
        detail["customerAddresses"] = Db.Arr(Db.Table("CustomerAddress").Rows().Where(a => a.L("custId") == id));
        detail["customerEmployeesRels"] = Db.Arr(Db.Table("CustomerEmployeeRel").Rows().Where(r => r.L("custId") == id).Select(r =>
        {
            var employee = Row("Employee", r.L("empId"));
            return Db.Obj(("id", r.L("id")), ("custId", id), ("empId", r.L("empId")), ("empName", employee?.S("name")), ("empCode", employee?.S("code")),
                ("empMobilePhone", employee?.S("mobilePhone")), ("isDefault", r.B("isDefault")), ("isValid", r["isValid"] == null || r.B("isValid")));
        }));
        detail["customerCredit"] = Db.Obj(("custId", id), ("saleType", saleType?.S("code")), ("saleTypeName", saleType?.S("name")),
            ("creditLimit", (double)(credit == null ? 0 : Num(credit, "creditLimit"))), ("creditPeriod", credit?.L("creditPeriod") ?? 0));
        return detail;
    }

    // ---- orders ----------------------------------------------------------------------------

    static HashSet<long> Ids(JsonObject o, string name) =>
        (o[name] as JsonArray)?.Select(x => long.TryParse(Db.Str(x), out var v) ? v : 0).ToHashSet() ?? new HashSet<long>();

    static decimal Num(JsonObject o, string name) =>
        decimal.TryParse(o.S(name), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : 0;

    static DateTime? Date(JsonObject o, string name) => DateTime.TryParse(o.S(name), out var d) ? d : null;

    static string Text(decimal value) => value.ToString("0.########", CultureInfo.InvariantCulture);

    static JsonObject Row(string table, long id) => id == 0 ? null : Db.Table(table).Rows().FirstOrDefault(r => r.L("id") == id);

    static JsonObject Customer(JsonObject order) => Row("Customer", order.L("custId"));

    /// <summary>The order's lines with product, unit and amount filled in, and the mark (detailExt: purchase
    /// order, full gift) each was saved with.</summary>
    static List<JsonObject> Lines(Kind kind, JsonObject order)
    {
        var id = order.L("id");
        var lines = Db.Table(kind.DetailTable).Rows().Where(d => d.L("billId") == id).ToList();
        if (lines.Count == 0)
            lines = (Db.List("uploadedOrders").Rows().LastOrDefault(u => u.S("table") == kind.Table && u.L("id") == id)?["order"]?[kind.Lines] as JsonArray)
                ?.OfType<JsonObject>().ToList() ?? new List<JsonObject>();
        return lines.Select((line, index) =>
        {
            var product = Row("Product", line.L("prodId"));
            var unitId = line.L("unitId");
            var unitName = line.S("unitName") ?? (product == null ? null
                : unitId == product.L("auxUnitId") ? product.S("auxUnitName") : product.S("baseUnit"));
            var quantity = Num(line, "quantity");
            var amount = line["amount"] != null ? Num(line, "amount") : quantity * Num(line, "price") - Num(line, "discountAmount");
            var lineId = line.L("id") != 0 ? line.L("id") : id * 100 + index + 1;
            // The saved mark is a row of the line's own: its id and line id are the line's.
            var ext = line["detailExt"] is JsonObject saved ? saved.Clone() : null;
            if (ext != null)
            {
                ext["id"] = lineId;
                ext["sedoDetailId"] = lineId;
            }
            return Db.Obj(("id", lineId), ("billId", id), ("sNo", index + 1),
                ("prodId", line.L("prodId")), ("prodCode", line.S("prodCode") ?? product?.S("code")),
                ("prodName", line.S("prodName") ?? product?.S("name")), ("prodSpecName", line.S("prodSpecName") ?? product?.S("prodSpec")),
                ("prodBarCode", product?.S("barCode")), ("prodMinBarCode", line.S("prodMinBarCode") ?? product?.S("barCode")),
                ("unitId", unitId), ("unitName", unitName), ("quantity", (double)quantity), ("price", (double)Num(line, "price")),
                ("amount", (double)amount), ("discountAmount", (double)Num(line, "discountAmount")), ("itemTypeId", line.L("itemTypeId")), ("detailExt", ext),
                ("minUnitQty", (double)(line["minUnitQty"] != null ? Num(line, "minUnitQty") : quantity)),
                ("baseUnitQty", (double)(line["baseUnitQty"] != null ? Num(line, "baseUnitQty") : quantity)),
                ("wareHouseId", line.L("wareHouseId")), ("wareHouseName", line.S("wareHouseName") ?? Row("Warehouse", line.L("wareHouseId"))?.S("name")),
                ("priceType", line.S("priceType")), ("remark", line.S("remark")));
        }).ToList();
    }

    static decimal Total(JsonObject order, List<JsonObject> lines) =>
        Num(order, "totalAmount") is > 0 and var total ? total : lines.Sum(l => Num(l, "amount")) - Num(order, "costDiscountAmount");

    static long Status(JsonObject order) => order.L("statusId") is > 0 and var s ? s : 2;

    static bool In(JsonObject condition, string name, long value) => Ids(condition, name) is var set && (set.Count == 0 || set.Contains(value));

    static bool Contains(string text, string word) => string.IsNullOrEmpty(word) || text?.Contains(word, StringComparison.OrdinalIgnoreCase) == true;

    /// <summary>
    /// The valid orders of the user's company that match the list condition (bill dates, customer,
    /// statuses, bill sub-types, business lines, price approval, customer / bill number / product
    /// / creator words), newest bill date first.
    /// </summary>
    static List<JsonObject> Orders(Kind kind, HttpContext ctx, JsonObject c)
    {
        var company = ctx.CurrentUser().L("companyId");
        var from = Date(c, "doBillDateFrom")?.Date;
        var to = Date(c, "doBillDateTo")?.Date;
        return Db.Table(kind.Table).Rows().Where(o =>
        {
            var billDate = Date(o, "doBillDate")?.Date;
            var customer = Customer(o);
            return (o.L("companyId") == 0 || o.L("companyId") == company)
                && (from == null || billDate >= from) && (to == null || billDate <= to)
                && (c.L("custId") == 0 || o.L("custId") == c.L("custId")) && In(c, "custIds", o.L("custId"))
                && In(c, "statusIds", Status(o)) && In(c, "billTypeSubIds", o.L("billTypeSubId"))
                && In(c, "sourceSysTypeIds", o.L("sourceSysTypeId")) && In(c, "businessLineIds", o.L("custBussLineId") is > 0 and var bl ? bl : o.L("bussLineId"))
                && In(c, "priceApprovalStatusIds", o.L("priceApprovalStatus")) && (c["priceApprovalStatus"] == null || o.L("priceApprovalStatus") == c.L("priceApprovalStatus"))
                && (Contains(o.S("custName") ?? customer?.S("name"), c.S("custCodeOrName")) || Contains(customer?.S("code"), c.S("custCodeOrName")))
                && Contains(o.S("billNo"), c.S("billNO") ?? c.S("billNo")) && Contains(o.S("createUserName"), c.S("createUserName"))
                && (string.IsNullOrEmpty(c.S("productNameOrCode")) || Lines(kind, o).Any(l =>
                        Contains(l.S("prodName"), c.S("productNameOrCode")) || Contains(l.S("prodCode"), c.S("productNameOrCode"))));
        }).OrderByDescending(o => Date(o, "doBillDate")).ThenByDescending(o => o.L("id")).ToList();
    }

    const long SedoReturn = 26;

    /// <summary>
    /// The customers' statistics: the visits (of the customers and the standard customer) signed
    /// in this month, the total of this month's valid pick-up bills and the amount of the latest
    /// one (returns count against), and for one customer what its credit still has to receive.
    /// </summary>
    static JsonObject Statistics(List<long> custIds, long stdCustId)
    {
        var month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        var visitCustIds = custIds.Append(stdCustId).ToHashSet();
        var visits = Db.Table("Visit").Rows().Count(v => visitCustIds.Contains(v.L("custId")) && (v["isValid"] == null || v.B("isValid"))
            && Date(v, "signInTime") >= month);
        var bills = Db.Table(Sedo.Table).Rows().Where(o => custIds.Contains(o.L("custId")) && Status(o) != 1)
            .Select(o => (Date: Date(o, "doBillDate") ?? DateTime.MinValue, Id: o.L("id"),
                Amount: (o.L("billTypeSubId") == SedoReturn ? -1 : 1) * Total(o, Lines(Sedo, o)))).ToList();
        var credit = custIds.Count == 1 ? Db.Table("CustomerCredit").Rows().FirstOrDefault(c => c.L("custId") == custIds[0]) : null;
        return Db.Obj(("visitTimes", visits),
            ("lastOrderAmount", (double)bills.OrderByDescending(b => b.Date).ThenByDescending(b => b.Id).Select(b => b.Amount).FirstOrDefault()),
            ("currentMonthAmount", (double)bills.Where(b => b.Date >= month).Sum(b => b.Amount)),
            ("receivableAmount", (double)(credit == null ? 0 : Num(credit, "receivable") - Num(credit, "received"))));
    }

    static string SaleTypeName(string code) =>
        Db.Table("LovValue").Rows().FirstOrDefault(l => l.S("lovTypeCode") == "SaleType" && l.S("code") == code)?.S("name");

    /// <summary>The header members that both lists and the approval list share.</summary>
    static JsonObject Header(Kind kind, JsonObject o, List<JsonObject> lines)
    {
        var customer = Customer(o);
        var branch = Row("Branch", o.L("compBranchId") is > 0 and var b ? b : customer?.L("branchId") ?? 0);
        return Db.Obj(("id", o.L("id")), ("billNo", o.S("billNo")), ("doBillDate", o.S("doBillDate")), ("icBillDate", o.S("icBillDate") ?? o.S("doBillDate")),
            ("custId", o.L("custId")), ("custName", o.S("custName") ?? customer?.S("name")), ("statusId", Status(o)),
            ("statusName", StatusNames.GetValueOrDefault(Status(o))), ("totalAmount", (double)Total(o, lines)),
            ("billTypeSubId", o.L("billTypeSubId") is > 0 and var t ? t : 25), ("billTypeSubName", o.S("billTypeSubName") ?? "正常销售"),
            ("sourceSysTypeId", o.S("sourceSysTypeId") ?? "32"), ("custBussLineId", o.L("custBussLineId") is > 0 and var bl ? bl : o.L("bussLineId") is > 0 and var l ? l : customer?.L("bussLineId") ?? 0),
            ("companyId", o.L("companyId") is > 0 and var c ? c : customer?.L("companyId") ?? 0), ("distributorId", o.L("distributorId") is > 0 and var d ? d : customer?.L("distributorId") ?? 0),
            ("distributorContractId", o.L("distributorContractId")), ("compBranchId", branch?.L("id") ?? 0), ("compBranchName", branch?.S("name")),
            ("empId", o.L("empId")), ("empName", o.S("empName")), ("createUserId", o.L("createUserId")), ("createUserName", o.S("createUserName")),
            ("createTime", o.S("createTime")), ("modifyTime", o.S("modifyTime") ?? o.S("createTime")), ("delId", o.S("delId") ?? o.S("deliveryType")),
            ("deliverName", o.S("deliverName") ?? Db.Table("DeliveryType").Rows().FirstOrDefault(d => d.S("code") == (o.S("delId") ?? o.S("deliveryType")))?.S("name")), ("deliverAddr", o.S("deliverAddr") ?? customer?.S("address")), ("deliverContact", o.S("deliverContact")),
            ("saleTypeId", o.S("saleTypeId") ?? o.S("saleType")), ("saleTypeName", o.S("saleTypeName") ?? SaleTypeName(o.S("saleTypeId") ?? o.S("saleType"))), ("remark", o.S("remark")),
            ("costDiscountAmount", (double)Num(o, "costDiscountAmount")), ("costDiscountRemark", o.S("costDiscountRemark")),
            ("totalBaseUnitQty", (double)lines.Sum(x => Num(x, "baseUnitQty"))), ("totalMinUnitQty", (double)lines.Sum(x => Num(x, "minUnitQty"))),
            ("settleCustId", o.L("settleCustId")), ("isValid", o["isValid"] == null || o.B("isValid")), ("priority", o["priority"]?.DeepClone()),
            ("priceApprovalStatus", o.L("priceApprovalStatus")), ("priceApprovalType", o.L("priceApprovalType")), ("priceApprovalContent", o.S("priceApprovalContent")));
    }

    static JsonObject SedoItem(JsonObject o)
    {
        var lines = Lines(Sedo, o);
        var item = Header(Sedo, o, lines);
        item["seDoDetls"] = Db.Arr(lines);
        item["seDoPrintLogs"] = Db.Arr(PrintLogs(Sedo, o.L("id")));
        item["seDoStatusLogs"] = new JsonArray();
        return item;
    }

    static JsonObject SaleItem(JsonObject o)
    {
        var lines = Lines(Sale, o);
        var item = Header(Sale, o, lines);
        item["saleOrderMobileDetlDtos"] = Db.Arr(lines);
        return item;
    }

    static JsonObject ApprovalItem(JsonObject o)
    {
        var lines = Lines(Sedo, o);
        var item = Header(Sedo, o, lines);
        var customer = Customer(o);
        item["custTypeId"] = customer?.L("custTypeId") ?? 0;
        item["custChannelTypeId"] = customer?.L("custChannelTypeId") ?? 0;
        item["payableAmount"] = item["totalAmount"]!.DeepClone();
        // Each line's policy price is the customer's price-set price; the discount asked for is
        // what the bill's prices fall below it.
        var priceSet = Db.Table("PriceSetCustomerRel").Rows().FirstOrDefault(r => r.L("customerId") == o.L("custId"))?.L("priceSetId") ?? 0;
        foreach (var line in lines)
        {
            var policy = Db.Table("PriceSetDetail").Rows().FirstOrDefault(p => p.L("priceSetId") == priceSet && p.L("prodId") == line.L("prodId")) is { } price ? Num(price, "price") : Num(line, "price");
            line["detailPriceApproval"] = Db.Obj(("approvalSrcPrice", (double)policy), ("approvalSrcType", "priceset"));
        }
        item["totalDiscount"] = (double)lines.Sum(l => Math.Max(0, Num((JsonObject)l["detailPriceApproval"], "approvalSrcPrice") - Num(l, "price")) * Num(l, "quantity"));
        item["priceApprovalTotal"] = (o["priceApprovalUserIds"] as JsonArray)?.Count ?? 0;
        item["priceApprovalCount"] = o.L("priceApprovalCount");
        item["seDoDetls"] = Db.Arr(lines);
        return item;
    }

    /// <summary>Totals per bill date (newest first); with an item builder, each date's orders too.</summary>
    static IEnumerable<JsonObject> ByDate(IEnumerable<JsonObject> orders, Func<JsonObject, JsonObject> item) =>
        orders.GroupBy(o => Date(o, "doBillDate")?.Date ?? DateTime.MinValue).Select(g =>
        {
            var day = Db.Obj(("doBillDate", g.Key.ToString("yyyy-MM-ddT00:00:00")),
                ("totalAmount", (double)g.Where(o => Status(o) != 1).Sum(o => Total(o, Lines(Sale, o)))));
            if (item != null) day["saleOrderMobileHeaderRetDtos"] = Db.Arr(g.Select(item));
            return day;
        });

    /// <summary>
    /// A new bill (customer and lines required) gets an id, a bill number and the status 新建; an
    /// update replaces a new bill's members and lines. The bill is kept as the bulk uploads keep
    /// theirs: its members in the table, the whole bill in "uploadedOrders".
    /// </summary>
    static async Task<IResult> SaveAsync(Kind kind, HttpContext ctx, long id, string prefix)
    {
        var body = await Db.BodyAsync(ctx.Request);
        if (body.L("custId") == 0) return Db.Error(400, "CustomerRequired", "请选择下单客户");
        if ((body[kind.Lines] as JsonArray)?.Count is not > 0) return Db.Error(400, "ProductRequired", "请至少选择一个产品");
        var user = ctx.CurrentUser();
        var order = id == 0 ? null : Row(kind.Table, id);
        if (id != 0 && order == null) return Db.Error(400, "BillNotFound", $"单据 {id} 不存在");
        if (order != null && Status(order) != 2) return Db.Error(400, "BillNotEditable", $"{order.S("billNo")} 不是新建状态，不能修改");
        if (order == null)
        {
            id = Db.NextId();
            order = Db.Obj(("id", id), ("billNo", $"{prefix}{DateTime.Now:yyyyMMdd}{id % 100000:D5}"), ("statusId", 2), ("statusName", StatusNames[2]),
                ("createUserId", user.L("id")), ("createUserName", user.S("name")), ("createTime", Db.Now()), ("isValid", true));
            Db.Table(kind.Table).Add(order);
        }
        foreach (var (key, value) in body)
            if (value is JsonValue && !new[] { "id", "billNo", "statusId", "statusName" }.Contains(key, StringComparer.OrdinalIgnoreCase))
                order[key] = value.DeepClone();
        order["modifyTime"] = Db.Now();
        order["modifyUserId"] = user.L("id");
        order.Remove("totalAmount");
        Db.List("uploadedOrders").Add(Db.Obj(("table", kind.Table), ("id", id), ("order", body.Clone())));
        var lines = Lines(kind, order);
        order["totalAmount"] = (double)Total(order, lines);
        if (ctx.Request.Method == "PUT") return Db.Json(true);
        var result = Header(kind, order, lines);
        result["statusId"] = Status(order).ToString();
        return Db.Json(result);
    }

    static IResult Detail(Kind kind, HttpRequest req, string linesName, string logsName)
    {
        if (Row(kind.Table, long.TryParse(req.Q("id"), out var id) ? id : 0) is not { } order) return Db.Json((JsonNode)null);
        var lines = Lines(kind, order);
        var detail = Header(kind, order, lines);
        detail[linesName] = Db.Arr(lines);
        detail[logsName] = Db.Arr(StatusLogs(kind, order));
        return Db.Json(detail);
    }

    /// <summary>The bill's status changes, newest first: its creation, then what was logged
    /// ("orderLogs": cancelling) and its prints.</summary>
    static IEnumerable<JsonObject> StatusLogs(Kind kind, JsonObject order) =>
        Db.List("orderLogs").Rows().Where(l => l.S("table") == kind.Table && l.L("billId") == order.L("id"))
            .Concat(PrintLogs(kind, order.L("id")).Select(p => Db.Obj(("id", p.L("id")), ("billId", p.L("billId")), ("billNo", p.S("billNo")),
                ("action", "打印"), ("statusId", Status(order)), ("statusName", StatusNames.GetValueOrDefault(Status(order))),
                ("createUserId", p.L("createUserId")), ("createUserName", p.S("createUserName")), ("createTime", p.S("createTime")))))
            .Prepend(Db.Obj(("id", order.L("id")), ("billId", order.L("id")), ("billNo", order.S("billNo")), ("action", "新建"), ("statusId", 2),
                ("statusName", StatusNames[2]), ("createUserId", order.L("createUserId")), ("createUserName", order.S("createUserName")),
                ("createTime", order.S("createTime") ?? order.S("doBillDate"))))
            .OrderByDescending(l => l.S("createTime")).ToList();

    /// <summary>Only new bills (status 2) can be cancelled; the cancelled ones' numbers come
    /// back, a warning names the others.</summary>
    static async Task<IResult> CancelAsync(Kind kind, HttpContext ctx)
    {
        var body = await Db.BodyAsync(ctx.Request);
        var done = new List<string>();
        var refused = new List<string>();
        foreach (var id in Ids(body, "ids"))
        {
            var order = Row(kind.Table, id);
            if (order == null) { refused.Add($"{id} 不存在"); continue; }
            if (Status(order) != 2) { refused.Add($"{order.S("billNo")} {StatusNames.GetValueOrDefault(Status(order))}，不能作废"); continue; }
            order["statusId"] = 1;
            order["statusName"] = StatusNames[1];
            order["modifyTime"] = Db.Now();
            order["modifyUserId"] = ctx.CurrentUser().L("id");
            Db.List("orderLogs").Add(Db.Obj(("table", kind.Table), ("id", Db.NextId()), ("billId", id), ("billNo", order.S("billNo")),
                ("action", body.S("action") ?? "作废"), ("statusId", 1), ("statusName", StatusNames[1]), ("createUserId", ctx.CurrentUser().L("id")),
                ("createUserName", ctx.CurrentUser().S("name")), ("createTime", Db.Now())));
            done.Add(order.S("billNo"));
        }
        return Db.Json(Db.Obj(("isSuccess", refused.Count == 0 && done.Count > 0), ("warningMsg", refused.Count == 0 ? null : string.Join("；", refused)),
            ("excBillNos", new JsonArray(done.Select(n => (JsonNode)JsonValue.Create(n)).ToArray()))));
    }

    // ---- printing --------------------------------------------------------------------------

    static List<JsonObject> PrintLogs(Kind kind, long id) =>
        Db.List("printLogs").Rows().Where(p => p.S("table") == kind.Table && p.L("billId") == id).ToList();

    /// <summary>One row per line of each bill, carrying the bill's header: the branch that sells,
    /// the customer, the creator and the totals.</summary>
    static async Task<IResult> PrintDataAsync(Kind kind, HttpContext ctx)
    {
        var body = await Db.BodyAsync(ctx.Request);
        var rows = new List<JsonObject>();
        foreach (var id in Ids(body, "ids"))
        {
            var order = Row(kind.Table, id);
            if (order == null) continue;
            var lines = Lines(kind, order);
            var header = Header(kind, order, lines);
            var branch = Row("Branch", header.L("compBranchId"));
            var creator = Auth.Users().FirstOrDefault(u => u.L("id") == order.L("createUserId"));
            foreach (var line in lines)
            {
                var row = line.Clone();
                row["billId"] = id;
                row["billNo"] = header.S("billNo");
                row["itemType"] = line.S("itemTypeId");
                row["minBarCode"] = line.S("prodMinBarCode");
                row["branchName"] = branch?.S("name");
                row["branchAddress"] = branch?.S("address");
                row["branchTelephone"] = branch?.S("telephone");
                row["custName"] = header.S("custName");
                row["address"] = header.S("deliverAddr");
                row["saleTypeName"] = header.S("saleTypeName");
                row["createUserName"] = creator?.S("name") ?? header.S("createUserName");
                row["createUserPhoneNumber"] = creator?.S("phoneNumber");
                row["totalAmount"] = header["totalAmount"]!.DeepClone();
                row["billDate"] = header.S("doBillDate");
                row["orderRemark"] = header.S("remark");
                row["billTypeSubName"] = header.S("billTypeSubName");
                row["sourceSysType"] = header.S("sourceSysTypeId");
                row["companyId"] = header.L("companyId");
                rows.Add(row);
            }
        }
        return Db.ListOf(rows);
    }

    static async Task<IResult> PrintLogAsync(Kind kind, HttpContext ctx)
    {
        var body = await Db.BodyAsync(ctx.Request);
        var user = ctx.CurrentUser();
        foreach (var id in Ids(body, "ids"))
        {
            var order = Row(kind.Table, id);
            if (order == null) return Db.Error(400, "BillNotFound", $"单据 {id} 不存在");
            order["isPrint"] = true;
            order["printTimes"] = order.L("printTimes") + 1;
            Db.List("printLogs").Add(Db.Obj(("table", kind.Table), ("id", Db.NextId()), ("billId", id), ("billNo", order.S("billNo")),
                ("companyId", order.L("companyId")), ("printTemplate", "移动端打印"), ("printTime", Db.Now()), ("remark", null),
                ("createUserId", user.L("id")), ("createUserName", user.S("name")), ("createTime", Db.Now())));
        }
        return Db.Json(true);
    }

    // ---- receivables -----------------------------------------------------------------------

    /// <summary>
    /// The credits (seed "CustomerCredit", amounts in yuan) of the customers of the user's company
    /// as QueryReceivableDto (amounts in ten-thousand yuan), matched by customer or salesman name
    /// or code; SumNotZero drops the settled ones.
    /// </summary>
    static List<JsonObject> Credits(HttpContext ctx, JsonObject condition)
    {
        var company = ctx.CurrentUser().L("companyId");
        var word = condition.S("storeOrSalesman");
        return Db.Table("CustomerCredit").Rows().Select(credit =>
        {
            var customer = Row("Customer", credit.L("custId"));
            if (customer == null || customer.L("companyId") != company) return null;
            var employee = Row("Employee", credit.L("empId"));
            var branch = Row("Branch", customer.L("branchId"));
            var (receivable, received) = (Num(credit, "receivable"), Num(credit, "received"));
            return Db.Obj(("id", customer.L("id")), ("code", customer.S("code")), ("name", customer.S("name")), ("branchId", branch?.L("id") ?? 0),
                ("branchName", branch?.S("name")), ("contactorName", customer.S("contactor")), ("contactTel", customer.S("telePhone")),
                ("creditLimit", credit.S("creditLimit")), ("creditPeriod", credit.L("creditPeriod")),
                ("sum", Text(receivable / 10000)), ("receivablesSum", Text(received / 10000)), ("unReceivablesSum", Text((receivable - received) / 10000)),
                ("receivablesAmount", (double)((receivable - received) / 10000)), ("billStart", credit.S("billStart")), ("billEnd", credit.S("billEnd")),
                ("empId", employee?.L("id") ?? 0), ("empName", employee?.S("name")), ("empMobile", employee?.S("mobilePhone")));
        }).Where(c => c != null && (!condition.B("sumNotZero") || Num(c, "sum") != 0)
                      && (Contains(c.S("name"), word) || Contains(c.S("code"), word) || Contains(c.S("empName"), word))).ToList();
    }

    // ---- a sale order to edit, a bill's sign pictures and delivery -------------------------

    static void MapBillViews(WebApplication app)
    {
        // ISaleOrderApi.GetAsync (预售订单 → a 新建 order's edit form): SaleOrderEditRetDto, the
        // stored order with its lines, print and status logs, its customer's types, contacts (the
        // customer's addresses) and salesmen
        app.MapGet("/mobile/api/sale/saleorder/{id:long}", (long id) =>
        {
            if (Row(Sale.Table, id) is not { } order) return Db.Json((JsonNode)null);
            var lines = Lines(Sale, order);
            var bill = Header(Sale, order, lines);
            var customer = Customer(order);
            var custId = order.L("custId");
            bill["custTypeId"] = customer?.L("custTypeId") ?? 0;
            bill["custTypeName"] = Row("CustomerType", customer?.L("custTypeId") ?? 0)?.S("name");
            bill["custChannelTypeId"] = customer?.L("custChannelTypeId") ?? 0;
            bill["custChannelTypeName"] = Row("CustomerChannelType", customer?.L("custChannelTypeId") ?? 0)?.S("name");
            bill["addressId"] = order.L("addressId");
            bill["payableAmount"] = bill["totalAmount"]!.DeepClone();
            bill["saleOrderDetls"] = Db.Arr(lines);
            bill["saleOrderPrintLogs"] = Db.Arr(PrintLogs(Sale, id));
            bill["saleOrderStatusLogs"] = Db.Arr(StatusLogs(Sale, order).Select(l => Db.Obj(("id", l.L("id")), ("companyId", bill.L("companyId")),
                ("billId", id), ("billNo", l.S("billNo")), ("action", l.S("action")), ("statusId", l.L("statusId")), ("statusIdName", l.S("statusName")),
                ("createUserId", l.L("createUserId")), ("createUserName", l.S("createUserName")), ("createTime", l.S("createTime")))));
            bill["custContacts"] = Db.Arr(Db.Table("CustomerAddress").Rows().Where(a => a.L("custId") == custId).Select(a => Db.Obj(
                ("id", a.L("id")), ("custId", custId), ("addrTypeId", a.L("addressType")), ("addressType", a.L("addressType")), ("regionId", a.L("regionId")),
                ("address", a.S("address")), ("custContactor", a.S("contactor")), ("contactTel", a.S("telephone")), ("fullRegionId", a.S("fullRegionId")))));
            bill["custEmpRels"] = Db.Arr(Db.Table("CustomerEmployeeRel").Rows().Where(r => r.L("custId") == custId).Select(r =>
            {
                var employee = Row("Employee", r.L("empId"));
                return Db.Obj(("id", r.L("id")), ("custId", custId), ("empId", r.L("empId")), ("empCode", employee?.S("code")), ("empName", employee?.S("name")),
                    ("empMobile", employee?.S("mobilePhone")), ("isValid", r["isValid"] == null || r.B("isValid")));
            }));
            return Db.Json(bill);
        });
        // ISaleOrderApi.UpdateAsync (the edit form's 保存): SaleOrderCreateOrUpdateDto -> true
        app.MapPut("/mobile/api/sale/saleorder/{id:long}", (HttpContext ctx, long id) => SaveAsync(Sale, ctx, id, "SO"));
        // ICustomerApi.GetCompBranchListAsync (the order form's branch name, and other pickers):
        // CustomerCompBranchListDto, the valid branches of the user's company, each with its
        // business lines, their channel types and those types' customer types
        app.MapGet("/mobile/api/basedata/customers/_mobile/GetMobileCompBranchRels", (HttpContext ctx) =>
        {
            var company = ctx.CurrentUser().L("companyId");
            static JsonObject Node(JsonObject row) => Db.Obj(("id", row.L("id")), ("name", row.S("name")), ("code", row.S("code")), ("isValid", true));
            var typeRels = Db.Table("CustomerTypeChannelTypeRel").Rows().Where(r => r["isValid"] == null || r.B("isValid")).ToList();
            return Db.ListOf(Db.Table("Branch").Rows().Where(b => b.L("companyId") == company && (b["isValid"] == null || b.B("isValid"))).Select(b =>
            {
                var branch = Node(b);
                branch["distributorId"] = b.L("distributorId");
                branch["branchId"] = b.L("id");
                branch["branchCode"] = b.S("code");
                branch["branchName"] = b.S("name");
                branch["businessLineInfos"] = Db.Arr(Db.Table("BranchBusinessLineRel").Rows().Where(r => r.L("branchId") == b.L("id") && (r["isValid"] == null || r.B("isValid")))
                    .Select(r => Row("BusinessLine", r.L("bussLineId"))).Where(l => l != null).Select(l =>
                    {
                        var line = Node(l);
                        var rels = typeRels.Where(r => r.L("bussLineId") == l.L("id")).ToList();
                        line["channelTypeInfos"] = Db.Arr(rels.Select(r => r.L("custChannelTypeId")).Distinct().Select(id => Row("CustomerChannelType", id)).Where(c => c != null).Select(c =>
                        {
                            var channel = Node(c);
                            channel["customerTypeInfos"] = Db.Arr(rels.Where(r => r.L("custChannelTypeId") == c.L("id")).Select(r => Row("CustomerType", r.L("custTypeId")))
                                .Where(t => t != null).Select(Node));
                            return channel;
                        }));
                        return line;
                    }));
                return branch;
            }));
        });

        // ISedoOrderApi.GetOmsFlowSignimagesAsync (流程状态's sign pictures): the pictures the
        // customer signed the bill for with (its "signImages", seeded), as addresses on this server
        app.MapGet("/mobile/api/sale/sedos/tob/signimages", (HttpRequest req) =>
        {
            var order = Row(Sedo.Table, long.TryParse(req.Q("sedoId"), out var id) ? id : 0);
            return Db.Json(new JsonArray(((order?["signImages"] as JsonArray)?.Select(Db.Str) ?? Enumerable.Empty<string>())
                .Select(url => (JsonNode)JsonValue.Create(url.StartsWith("/files/") ? AppEndpoints.BaseUrl(req) + url : url)).ToArray()));
        });
        // The sign pictures: a picture of the name's digits (the bill id and the picture's number)
        app.MapGet("/files/signs/{name}", (string name) => Results.Bytes(Media.CaptchaBitmap(Path.GetFileNameWithoutExtension(name)), "image/bmp"));

        // ISedoOrderApi.CheckHasDeliveryAsync (a stored bill's detail: whether it offers 配送信息):
        // true when a delivery bill (table "SedoDelivery") carries the bill in its header or lines
        app.MapGet("/mobile/api/sale/delivery/check/{sedoId:long}", (long sedoId) =>
            Db.Json(Db.Table("SedoDelivery").Rows().Any(d => d.L("sedoBillId") == sedoId
                || (d["details"] as JsonArray)?.OfType<JsonObject>().Any(l => l.L("sedoBillId") == sedoId) == true)));
    }
}
