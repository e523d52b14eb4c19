// Stand-in for the app's REST server: the AMap POI search around a point (IAmapApi.SearchAroundAsync) and the
// relations of AMap POIs to customers of a branch (IAmapApi.GetAmapBranchRelation(Fb)Async). The POIs are the
// places the server knows: the customers with a position (CustomerFbDetail / CustomerCpDetail), within 3 km of the
// point, filtered by the keywords, nearest first, one page at a time; a relation is a row of the AmapBranchRel table.
using System.Text.Json.Nodes;

namespace ApiServer;

public static class AmapEndpoints
{
    private const double RadiusMetres = 3000;

    public static void Map(WebApplication app)
    {
        app.MapGet("/mobile/api/basedata/amap/search/around", (HttpRequest req) =>
        {
            double Number(string name) => double.TryParse(req.Q(name), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var v) ? v : 0;
            var latitude = Number("latitude");
            var longitude = Number("longitude");
            var keywords = req.Q("keywords") ?? "";
            var pageNum = int.TryParse(req.Q("pageNum"), out var n) && n > 0 ? n : 1;
            var pageSize = int.TryParse(req.Q("pageSize"), out var s) && s > 0 ? s : 10;
            var places = Db.Table("CustomerFbDetail").Rows().Concat(Db.Table("CustomerCpDetail").Rows())
                .Where(c => c["latitude"] != null && c["longitude"] != null)
                .Select(c => (Customer: c, Distance: Distance(latitude, longitude, Coordinate(c, "latitude"), Coordinate(c, "longitude"))))
                .Where(p => p.Distance <= RadiusMetres)
                .Where(p => keywords.Length == 0 || (p.Customer.S("name") ?? "").Contains(keywords) || (p.Customer.S("address") ?? "").Contains(keywords))
                .OrderBy(p => p.Distance)
                .Skip((pageNum - 1) * pageSize).Take(pageSize)
                .Select(p => Db.Obj(
                    ("amapId", "B0" + p.Customer.L("id")),
                    ("name", p.Customer.S("name")),
                    ("address", p.Customer.S("address")),
                    ("regionId", p.Customer["regionId"] == null ? null : p.Customer.L("regionId")),
                    ("regionFullName", p.Customer.S("regionFullName")),
                    ("regionFullPath", p.Customer.S("regionFullPath")),
                    ("latitude", Coordinate(p.Customer, "latitude")),
                    ("longitude", Coordinate(p.Customer, "longitude")),
                    ("distance", Math.Round(p.Distance)),
                    ("isInScopedRegion", true),
                    ("status", 0)));
            return Db.ListOf(places);
        });

        app.MapPost("/mobile/api/sfa/amapcustomer/branchrel/batch", Relations);
        app.MapPost("/mobile/api/basedata/subsidiarycustomers/poirel/search", Relations);
    }

    private static async Task<IResult> Relations(HttpRequest req)
    {
        var body = await Db.BodyAsync(req);
        var amapIds = (body["amapIds"] as JsonArray)?.Select(Db.Str).ToHashSet() ?? new HashSet<string>();
        var branchId = body.L("branchId");
        return Db.ListOf(Db.Table("AmapBranchRel").Rows().Where(r => amapIds.Contains(r.S("amapPoiId")) && r.L("branchId") == branchId));
    }

    private static double Coordinate(JsonObject row, string name) =>
        double.TryParse(row.S(name), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var v) ? v : 0;

    /// <summary>Metres between two points (on a sphere of the earth's mean radius).</summary>
    private static double Distance(double lat1, double lng1, double lat2, double lng2)
    {
        const double radius = 6371009;
        double Rad(double degrees) => degrees * Math.PI / 180;
        var dLat = Rad(lat2 - lat1);
        var dLng = Rad(lng2 - lng1);
        var a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(Rad(lat1)) * Math.Cos(Rad(lat2)) * Math.Sin(dLng / 2) * Math.Sin(dLng / 2);
        return 2 * radius * Math.Asin(Math.Min(1, Math.Sqrt(a)));
    }
}
