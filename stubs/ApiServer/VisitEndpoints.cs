// Stand-in for the app's REST server: the visits, visit plans, attendance, photo uploads and information collection of jobs 6 and 10.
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

        // IFileApi.UploadImages: a multipart picture (width/height ask for a resized copy, which
        // is the same file here) -> CustomerImageResultDto with the address it is served from
        app.MapPost("/mobile/api/importexport/file/upload/image", async (HttpRequest req) =>
        {
            var file = req.HasFormContentType ? (await req.ReadFormAsync()).Files.FirstOrDefault() : null;
            if (file == null || file.Length == 0) return Db.Error(400, "FileRequired", "请选择要上传的图片");
            var extension = Path.GetExtension(file.FileName);
            var name = $"{Guid.NewGuid():N}{(string.IsNullOrEmpty(extension) ? ".jpg" : extension)}";
            Directory.CreateDirectory(_uploads);
            await using (var target = File.Create(Path.Combine(_uploads, name)))
                await file.CopyToAsync(target);
            var url = $"{AppEndpoints.BaseUrl(req)}/files/images/{name}";
            return Db.Json(Db.Obj(("name", file.FileName), ("size", file.Length), ("extensionName", extension),
                ("relativePath", $"/files/images/{name}"), ("fullPath", $"/files/images/{name}"), ("fullUrl", url),
                ("resizeFullUrl", url), ("photoKey", name)));
        });
        app.MapGet("/files/images/{name}", (string name) =>
        {
            var path = Path.Combine(_uploads, Path.GetFileName(name));
            return File.Exists(path) ? Results.File(path, "image/jpeg") : Results.NotFound();
        });
    }
}
