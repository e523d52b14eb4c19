// Stand-in for the app's REST server (the gateways behind the Refit interfaces in
// LanvoBex.Mobile.Service/src/Apis): the endpoints the app's jobs call, answered from data kept
// in memory and seeded from seed.json beside this program. Listens on --urls, else the
// APISERVER_URLS environment variable, else http://127.0.0.1:5080.
using ApiServer;

var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
builder.WebHost.UseUrls(builder.Configuration["urls"] ?? Environment.GetEnvironmentVariable("APISERVER_URLS") ?? "http://127.0.0.1:5080");
var app = builder.Build();

var seed = app.Configuration["Seed"] ?? "seed.json";
Db.Load(Path.IsPathRooted(seed) ? seed : Path.Combine(AppContext.BaseDirectory, seed));
Auth.Configure(app.Configuration);

// One request at a time: the in-memory data is plain JSON nodes.
var gate = new SemaphoreSlim(1);
app.Use(async (context, next) =>
{
    await gate.WaitAsync();
    try
    {
        await Auth.Middleware(context, next);
    }
    catch (Exception e) when (!context.Response.HasStarted)
    {
        Console.WriteLine(e);
        await Db.Error(500, "InternalError", e.Message).ExecuteAsync(context);
    }
    finally
    {
        gate.Release();
        Console.WriteLine($"{context.Request.Method} {context.Request.Path}{context.Request.QueryString} -> {context.Response.StatusCode}");
    }
});

AccountEndpoints.Map(app);
AppEndpoints.Map(app);
SyncEndpoints.Map(app);
AmapEndpoints.Map(app);
CustomerEndpoints.Map(app);
VisitEndpoints.Map(app);
OrderEndpoints.Map(app);
ProductEndpoints.Map(app);
PerformanceEndpoints.Map(app);
StorageEndpoints.Map(app);
app.MapFallback((HttpRequest req) => Db.Error(404, "NotFound", $"{req.Method} {req.Path} is not served by the stand-in server"));

app.Run();
