// Stand-in for the app's REST server: the object store (S3 API) that the app's log and image uploads go to (job 14).
// The app's S3 client (AmazonStorageService) is pointed here by LANVOBEX_S3 = http://<this server>/files/s3 and
// addresses buckets by path: PUT, HEAD and GET /files/s3/{bucket}/{key}, and GET /files/s3/{bucket}?prefix= to list.
// Objects are kept as files under S3Root (setting or environment variable; default "s3" beside this program), one
// folder per bucket, so an upload can be seen there.
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace ApiServer;

public static class StorageEndpoints
{
    static readonly XNamespace S3 = "http://s3.amazonaws.com/doc/2006-03-01/";
    static string _root;

    public static void Map(WebApplication app)
    {
        _root = app.Configuration["S3Root"] ?? Path.Combine(AppContext.BaseDirectory, "s3");

        // PutObject: the body as sent, or decoded from the SDK's signed chunks (aws-chunked)
        app.MapPut("/files/s3/{bucket}/{**key}", async (HttpRequest req, string bucket, string key) =>
        {
            var data = await ReadBodyAsync(req);
            var path = PathOf(bucket, key);
            Directory.CreateDirectory(Path.GetDirectoryName(path)!);
            await File.WriteAllBytesAsync(path, data);
            req.HttpContext.Response.Headers.ETag = ETag(data);
            return Results.Ok();
        });

        // GetObjectMetadata (HEAD) and GetObject; a bucket without a key lists its objects (ListObjects)
        app.MapMethods("/files/s3/{bucket}/{**key}", new[] { "GET", "HEAD" }, async (HttpContext ctx, string bucket, string key) =>
        {
            if (string.IsNullOrEmpty(key)) return List(ctx.Request, bucket);
            var path = PathOf(bucket, key);
            if (!File.Exists(path)) return Error(HttpStatusCode.NotFound, "NoSuchKey", "The specified key does not exist.", HttpMethods.IsHead(ctx.Request.Method));
            var data = await File.ReadAllBytesAsync(path);
            ctx.Response.Headers.ETag = ETag(data);
            ctx.Response.Headers.LastModified = File.GetLastWriteTimeUtc(path).ToString("R");
            return Results.Bytes(data, ContentType(key));
        });
        app.MapGet("/files/s3/{bucket}", (HttpRequest req, string bucket) => List(req, bucket));
    }

    /// <summary>ListObjects: the bucket's keys that start with "prefix", in key order after "marker", at most "max-keys" (1000).</summary>
    static IResult List(HttpRequest req, string bucket)
    {
        var prefix = req.Q("prefix") ?? "";
        var marker = req.Q("marker") ?? "";
        var max = int.TryParse(req.Q("max-keys"), out var m) ? m : 1000;
        var folder = Path.Combine(_root, bucket);
        var keys = Directory.Exists(folder)
            ? Directory.EnumerateFiles(folder, "*", SearchOption.AllDirectories)
                .Select(f => Path.GetRelativePath(folder, f).Replace('\\', '/'))
                .Where(k => k.StartsWith(prefix, StringComparison.Ordinal) && string.CompareOrdinal(k, marker) > 0).OrderBy(k => k, StringComparer.Ordinal).ToList()
            : new List<string>();
        var result = new XElement(S3 + "ListBucketResult",
            new XElement(S3 + "Name", bucket), new XElement(S3 + "Prefix", prefix), new XElement(S3 + "Marker", marker),
            new XElement(S3 + "MaxKeys", max), new XElement(S3 + "IsTruncated", keys.Count > max ? "true" : "false"),
            keys.Take(max).Select(k =>
            {
                var file = new FileInfo(Path.Combine(folder, k));
                return new XElement(S3 + "Contents", new XElement(S3 + "Key", k),
                    new XElement(S3 + "LastModified", file.LastWriteTimeUtc.ToString("yyyy-MM-ddTHH:mm:ss.fffZ")),
                    new XElement(S3 + "ETag", ETag(File.ReadAllBytes(file.FullName))), new XElement(S3 + "Size", file.Length),
                    new XElement(S3 + "StorageClass", "STANDARD"));
            }));
        return Results.Text(new XDeclaration("1.0", "UTF-8", null) + result.ToString(SaveOptions.DisableFormatting), "application/xml");
    }

    /// <summary>The file of an object; a key that would leave the bucket's folder is refused.</summary>
    static string PathOf(string bucket, string key)
    {
        var folder = Path.GetFullPath(Path.Combine(_root, bucket));
        var path = Path.GetFullPath(Path.Combine(folder, key));
        if (!path.StartsWith(folder + Path.DirectorySeparatorChar)) throw new BadHttpRequestException("Invalid key");
        return path;
    }

    /// <summary>
    /// The object's bytes. With Content-Encoding aws-chunked (or a STREAMING-* payload hash) the SDK sends
    /// "size-in-hex[;chunk-signature=..]\r\n" + data + "\r\n" per chunk, a chunk of size 0 last, then its
    /// trailing checksum headers.
    /// </summary>
    static async Task<byte[]> ReadBodyAsync(HttpRequest req)
    {
        using var buffer = new MemoryStream();
        await req.Body.CopyToAsync(buffer);
        var body = buffer.ToArray();
        var chunked = req.Headers.ContentEncoding.ToString().Contains("aws-chunked")
                      || req.Headers["x-amz-content-sha256"].ToString().StartsWith("STREAMING-");
        if (!chunked) return body;

        using var data = new MemoryStream();
        var at = 0;
        while (at < body.Length)
        {
            var end = Array.IndexOf(body, (byte)'\n', at);
            var header = Encoding.ASCII.GetString(body, at, end - at).TrimEnd('\r');
            var size = Convert.ToInt32(header.Split(';')[0], 16);
            at = end + 1;
            if (size == 0) break;
            data.Write(body, at, size);
            at += size + 2;
        }
        return data.ToArray();
    }

    static string ETag(byte[] data) => "\"" + Convert.ToHexStringLower(MD5.HashData(data)) + "\"";

    static string ContentType(string key) => Path.GetExtension(key).ToLowerInvariant() switch
    {
        ".log" or ".txt" => "text/plain",
        ".jpg" or ".jpeg" => "image/jpeg",
        ".png" => "image/png",
        ".pdf" => "application/pdf",
        _ => "application/octet-stream"
    };

    /// <summary>An S3 error (XML body; none for HEAD).</summary>
    static IResult Error(HttpStatusCode status, string code, string message, bool head) => head
        ? Results.StatusCode((int)status)
        : Results.Text(new XElement("Error", new XElement("Code", code), new XElement("Message", message)).ToString(), "application/xml", null, (int)status);
}
