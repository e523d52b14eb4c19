// Stand-in for the app's REST server: the in-memory data (loaded from seed.json) and the JSON,
// filter, paging and response helpers that every endpoint shares.
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization.Metadata;

namespace ApiServer;

public static class Db
{
    /// <summary>Objects look up members without regard to case: the app sends PascalCase (Json.NET
    /// without a naming policy) and reads any case back.</summary>
    public static readonly JsonNodeOptions NodeOptions = new() { PropertyNameCaseInsensitive = true };

    static readonly JsonDocumentOptions DocOptions = new() { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };
    static readonly JsonSerializerOptions WriteOptions = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping, TypeInfoResolver = new DefaultJsonTypeInfoResolver() };
    /// <summary>New ids start from the server's start time, so a restarted server does not hand
    /// out the ids a device already keeps from an earlier run (it would take them for the same rows).</summary>
    static long _nextId = 900_000_000 + DateTimeOffset.UtcNow.ToUnixTimeSeconds() % 1_000_000 * 1000;

    public static JsonObject Root { get; private set; } = new(NodeOptions);

    public static void Load(string path) =>
        Root = JsonNode.Parse(File.ReadAllText(path), NodeOptions, DocOptions)!.AsObject();

    public static long NextId() => Interlocked.Increment(ref _nextId);

    /// <summary>A top-level list of seed.json (users, agreements, notices ...).</summary>
    public static JsonArray List(string name) => Child(Root, name);

    /// <summary>An entity table under "tables", named as the app's entity class without "Entity".</summary>
    public static JsonArray Table(string name) => Child(Root["tables"]?.AsObject() ?? (JsonObject)(Root["tables"] = new JsonObject(NodeOptions)), name);

    public static IEnumerable<JsonObject> Rows(this JsonArray array) => array.OfType<JsonObject>();

    static JsonArray Child(JsonObject parent, string name) =>
        parent[name] as JsonArray ?? (JsonArray)(parent[name] = new JsonArray(NodeOptions));

    // ---- reading values -------------------------------------------------------------------

    public static async Task<JsonObject> BodyAsync(HttpRequest request)
    {
        using var reader = new StreamReader(request.Body);
        var text = await reader.ReadToEndAsync();
        if (string.IsNullOrWhiteSpace(text)) return new JsonObject(NodeOptions);
        var node = JsonNode.Parse(text, NodeOptions, DocOptions);
        return node as JsonObject ?? new JsonObject(NodeOptions) { ["items"] = node };
    }

    /// <summary>The body when it is a JSON array (bulk uploads), else an empty array.</summary>
    public static async Task<JsonArray> BodyArrayAsync(HttpRequest request)
    {
        var body = await BodyAsync(request);
        return body.Count == 1 && body["items"] is JsonArray a ? a : new JsonArray(NodeOptions) { body };
    }

    public static string Str(JsonNode node) => node switch
    {
        null => null,
        JsonValue v when v.TryGetValue<string>(out var s) => s,
        _ => node.ToJsonString()
    };

    public static string S(this JsonObject o, string name) => o == null ? null : Str(o[name]);

    public static long L(this JsonObject o, string name) => long.TryParse(o.S(name), out var v) ? v : 0;

    public static bool B(this JsonObject o, string name) => bool.TryParse(o.S(name), out var v) && v;

    public static string Q(this HttpRequest request, string name) =>
        request.Query.FirstOrDefault(p => string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase)).Value.FirstOrDefault();

    public static JsonObject Clone(this JsonObject o) => (JsonObject)o.DeepClone();

    public static JsonObject Obj(params (string Key, object Value)[] members)
    {
        var o = new JsonObject(NodeOptions);
        foreach (var (k, v) in members)
            o[k] = v switch
            {
                null => null, JsonNode n => n, string s => JsonValue.Create(s), bool b => JsonValue.Create(b),
                int i => JsonValue.Create(i), long l => JsonValue.Create(l), double d => JsonValue.Create(d), _ => JsonValue.Create(v.ToString())
            };
        return o;
    }

    public static JsonArray Arr(IEnumerable<JsonNode> items) => new(items.Select(i => i?.DeepClone()).ToArray());

    public static string Now() => DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");

    // ---- filtering and paging (what the lookups and lists share) ---------------------------

    static readonly HashSet<string> KeywordKeys = new(StringComparer.OrdinalIgnoreCase)
        { "keyword", "nameOrCode", "codeName", "searchText", "nameMatch", "likeCode", "searchKey" };

    static readonly string[] KeywordFields = { "name", "code", "simpleName", "fullName", "mobilePhone", "pinYin" };

    /// <summary>
    /// Keeps the rows that match every member of the condition: a member that names a row field
    /// (or the plural of one, e.g. DistributorIds for distributorId) filters on it; name fields and
    /// keyword members (NameOrCode, CodeName ...) match parts of the name or code; unset values
    /// (null, 0, false, "", []) and members no row has are ignored.
    /// </summary>
    public static List<JsonObject> Where(IEnumerable<JsonObject> source, JsonObject condition)
    {
        var rows = source.ToList();
        foreach (var (key, value) in condition ?? new JsonObject())
        {
            if (value == null || rows.Count == 0) continue;
            if (KeywordKeys.Contains(key))
            {
                var word = Str(value);
                if (string.IsNullOrEmpty(word)) continue;
                rows = rows.Where(r => KeywordFields.Any(f => Str(r[f])?.Contains(word, StringComparison.OrdinalIgnoreCase) == true)).ToList();
                continue;
            }
            if (value is JsonArray list)
            {
                if (list.Count == 0) continue;
                var set = list.Select(Str).ToHashSet(StringComparer.OrdinalIgnoreCase);
                var single = key.EndsWith('s') ? key[..^1] : key;
                if (rows.Any(r => r.ContainsKey(single))) rows = rows.Where(r => set.Contains(Str(r[single]) ?? "")).ToList();
                else if (rows.Any(r => r.ContainsKey(key))) rows = rows.Where(r => (r[key] as JsonArray)?.Any(x => set.Contains(Str(x))) == true).ToList();
                continue;
            }
            var text = Str(value);
            if (text is "" or "0" or "false") continue;
            if (rows.Any(r => r.ContainsKey(key)))
            {
                var partial = key.EndsWith("Name", StringComparison.OrdinalIgnoreCase);
                rows = rows.Where(r => partial
                    ? Str(r[key])?.Contains(text, StringComparison.OrdinalIgnoreCase) == true
                    : string.Equals(Str(r[key]), text, StringComparison.OrdinalIgnoreCase)).ToList();
            }
            else if (rows.Any(r => r[key + "s"] is JsonArray))
            {
                rows = rows.Where(r => (r[key + "s"] as JsonArray)?.Any(x => Str(x) == text) == true).ToList();
            }
        }
        return rows;
    }

    /// <summary>Sorts by "field [asc|desc]" (a bare date field sorts newest first) and cuts the
    /// page given by pagenum/pagesize (query string, as Refit's QueryPageParams sends them).</summary>
    public static (List<JsonObject> Items, int Total) Page(List<JsonObject> rows, HttpRequest request)
    {
        var sort = request.Q("sort");
        if (!string.IsNullOrWhiteSpace(sort))
        {
            var parts = sort.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var field = parts[0];
            var desc = parts.Length > 1 ? parts[1].Equals("desc", StringComparison.OrdinalIgnoreCase)
                                        : rows.Any(r => DateTime.TryParse(Str(r[field]), out _));
            rows = desc ? rows.OrderByDescending(r => Str(r[field])).ToList() : rows.OrderBy(r => Str(r[field])).ToList();
        }
        var size = int.TryParse(request.Q("pagesize"), out var s) && s > 0 ? s : int.MaxValue;
        var num = int.TryParse(request.Q("pagenum"), out var n) && n > 0 ? n : 1;
        var items = rows.Skip((int)Math.Min((long)(num - 1) * size, int.MaxValue)).Take(size).ToList();
        return (items, rows.Count);
    }

    // ---- responses -----------------------------------------------------------------------

    public static IResult Json(JsonNode node, int status = 200) =>
        Results.Text(node == null ? "null" : node.ToJsonString(WriteOptions), "application/json; charset=utf-8", null, status);

    public static IResult Json(bool value) => Json(JsonValue.Create(value));

    public static IResult Json(long value) => Json(JsonValue.Create(value));

    /// <summary>A string result as Refit reads ApiResponse&lt;string&gt;: the raw text of the body.</summary>
    public static IResult Text(string value) => Results.Text(value ?? "", "text/plain; charset=utf-8");

    public static IResult ListOf(IEnumerable<JsonObject> rows) => Json(Arr(rows));

    public static IResult Paged((List<JsonObject> Items, int Total) page) =>
        Json(Obj(("totalCount", page.Total), ("items", Arr(page.Items))));

    /// <summary>The failure body the app reads (RequestFailedMessage: error.code/message/details/
    /// validationErrors).</summary>
    public static IResult Error(int status, string code, string message, string details = null, params (string Message, string Member)[] validation)
    {
        var error = Obj(("code", code), ("message", message), ("details", details),
            ("validationErrors", validation.Length == 0 ? null : Arr(validation.Select(v => Obj(("message", v.Message), ("members", new JsonArray(v.Member)))))));
        return Json(Obj(("error", error)), status);
    }
}
