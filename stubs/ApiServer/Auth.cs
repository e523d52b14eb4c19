// Stand-in for the app's REST server: the users, the tokens it issues (signed JWTs carrying the
// claims the app reads: sub, iat, exp, tenantid), the password check, and the SMS / picture codes.
using System.Buffers.Text;
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

namespace ApiServer;

public static class Auth
{
    static byte[] _key;
    static string _issuer, _encoding, _smsFixed, _captchaFixed;
    static int _accessMinutes, _refreshDays, _codeMinutes;

    /// <summary>refresh token -> (user id, expiry)</summary>
    static readonly ConcurrentDictionary<string, (long UserId, DateTime Expires)> RefreshTokens = new();
    /// <summary>phone (SMS) or request token (picture) -> (code, expiry)</summary>
    static readonly ConcurrentDictionary<string, (string Code, DateTime Expires)> Codes = new();

    /// <summary>Paths that answer without a signed-in user (sign-in, registration, reset, terms,
    /// version, downloads); every other path needs "Authorization: Bearer &lt;token&gt;".</summary>
    static readonly string[] OpenPaths =
    {
        "/api/sso/identity/account/", "/api/sso/identity/captcha/", "/api/sso/identity/users/sfaregister",
        "/api/sso/identity/users/checksfadeviceid", "/api/sso/identity/users/bindsfadeviceid",
        "/mobile/api/basedata/register/", "/mobile/api/basedata/employees/find", "/mobile/api/basedata/region/level/",
        "/mobile/api/sys/privacyagreementuserrel/", "/api/privacyagreement/", "/mobile/api/sys/appversion",
        "/mobile/api/sys/server/", "/mobile/api/sys/notice/systemhalt", "/download/", "/files/"
    };

    public static void Configure(IConfiguration config)
    {
        _key = Encoding.UTF8.GetBytes(config["Jwt:Key"] ?? "stand-in-key");
        _issuer = config["Jwt:Issuer"] ?? "apiserver";
        _accessMinutes = int.TryParse(config["Jwt:AccessTokenMinutes"], out var a) ? a : 120;
        _refreshDays = int.TryParse(config["Jwt:RefreshTokenDays"], out var r) ? r : 30;
        _encoding = config["Auth:PasswordEncoding"] ?? "plain";
        _smsFixed = config["Codes:SmsFixedCode"];
        _captchaFixed = config["Codes:CaptchaFixedText"];
        _codeMinutes = int.TryParse(config["Codes:LifetimeMinutes"], out var c) ? c : 10;
    }

    /// <summary>Reads the bearer token into HttpContext.Items["user"]; refuses a closed path
    /// without a valid one (401, which the app turns into AuthenticationException).</summary>
    public static async Task Middleware(HttpContext context, Func<Task> next)
    {
        var header = context.Request.Headers.Authorization.ToString();
        if (header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) && Validate(header[7..].Trim()) is long id)
            context.Items["user"] = Users().FirstOrDefault(u => u.L("id") == id);
        var path = context.Request.Path.Value ?? "";
        if (context.Items["user"] == null && !OpenPaths.Any(p => path.StartsWith(p, StringComparison.OrdinalIgnoreCase)))
        {
            await Db.Error(401, "Unauthorized", "认证已失效，请重新登录").ExecuteAsync(context);
            return;
        }
        await next();
    }

    public static JsonObject CurrentUser(this HttpContext context) => context.Items["user"] as JsonObject;

    public static IEnumerable<JsonObject> Users() => Db.List("users").Rows();

    /// <summary>Finds a user by user name, phone number or bound domain account.</summary>
    public static JsonObject FindUser(string name) => string.IsNullOrWhiteSpace(name) ? null : Users().FirstOrDefault(u =>
        string.Equals(u.S("userName"), name, StringComparison.OrdinalIgnoreCase) ||
        string.Equals(u.S("domainUserName"), name, StringComparison.OrdinalIgnoreCase) ||
        u.S("phoneNumber") == name);

    // ---- passwords -----------------------------------------------------------------------

    /// <summary>
    /// The form the app sends a password in (PasswordHelper.EncryptUserPassword): "plain" sends it
    /// as typed; "md5" / "sha256" (lower-case hex) and "base64" are for an app whose helper sends
    /// one of those. Seeded passwords are kept as typed and compared in this form.
    /// </summary>
    public static string Encode(string plain)
    {
        if (plain == null) return null;
        var bytes = Encoding.UTF8.GetBytes(plain);
        return _encoding.ToLowerInvariant() switch
        {
            "md5" => Convert.ToHexStringLower(MD5.HashData(bytes)),
            "sha256" => Convert.ToHexStringLower(SHA256.HashData(bytes)),
            "base64" => Convert.ToBase64String(bytes),
            _ => plain
        };
    }

    /// <summary>A password sent by the app matches the stored one: "passwordSent" (set by a reset
    /// or change) or else the seeded/registered "password". Some requests send the password
    /// URL-encoded (PasswordHelper.EncryptUserPassword(p, true)), so it is compared decoded.</summary>
    public static bool PasswordMatches(JsonObject account, string sent) =>
        sent != null && Uri.UnescapeDataString(sent) == (account.S("passwordSent") ?? Encode(account.S("password")));

    // ---- tokens --------------------------------------------------------------------------

    public static JsonObject IssueToken(JsonObject user)
    {
        var now = DateTimeOffset.UtcNow;
        var payload = Db.Obj(
            ("sub", user.L("id").ToString()), ("unique_name", user.S("userName")), ("name", user.S("name")),
            ("tenantid", user.S("tenantId") ?? user.L("companyId").ToString()), ("companyid", user.L("companyId").ToString()),
            ("iss", _issuer), ("jti", Guid.NewGuid().ToString("N")),
            ("iat", now.ToUnixTimeSeconds()), ("nbf", now.ToUnixTimeSeconds()), ("exp", now.AddMinutes(_accessMinutes).ToUnixTimeSeconds()));
        var refresh = Convert.ToHexString(RandomNumberGenerator.GetBytes(32));
        RefreshTokens[refresh] = (user.L("id"), DateTime.UtcNow.AddDays(_refreshDays));
        return Db.Obj(("accessToken", Sign(payload)), ("identityToken", null), ("tokenType", "Bearer"),
            ("refreshToken", refresh), ("expiresIn", _accessMinutes * 60), ("isSmsLogin", false),
            ("phoneNumber", user.S("phoneNumber")), ("issueTime", Db.Now()), ("userId", user.L("id")), ("userKey", user.S("userKey")));
    }

    /// <summary>The user of a refresh token still in force (a token may be used more than once
    /// until it expires, as the app may refresh from two places at once).</summary>
    public static JsonObject UserOfRefreshToken(string token) =>
        token != null && RefreshTokens.TryGetValue(token, out var entry) && entry.Expires > DateTime.UtcNow
            ? Users().FirstOrDefault(u => u.L("id") == entry.UserId) : null;

    static string Sign(JsonObject payload)
    {
        var head = Base64Url.EncodeToString("{\"alg\":\"HS256\",\"typ\":\"JWT\"}"u8);
        var body = Base64Url.EncodeToString(Encoding.UTF8.GetBytes(payload.ToJsonString()));
        var signature = Base64Url.EncodeToString(HMACSHA256.HashData(_key, Encoding.ASCII.GetBytes(head + "." + body)));
        return head + "." + body + "." + signature;
    }

    /// <summary>The user id (sub) of a token signed here and not expired, else null.</summary>
    static long? Validate(string token)
    {
        var parts = token.Split('.');
        if (parts.Length != 3) return null;
        try
        {
            var expected = HMACSHA256.HashData(_key, Encoding.ASCII.GetBytes(parts[0] + "." + parts[1]));
            if (!CryptographicOperations.FixedTimeEquals(expected, Base64Url.DecodeFromChars(parts[2]))) return null;
            var payload = JsonNode.Parse(Base64Url.DecodeFromChars(parts[1]))!.AsObject();
            if (payload.L("exp") < DateTimeOffset.UtcNow.ToUnixTimeSeconds()) return null;
            return payload.L("sub");
        }
        catch (FormatException) { return null; }
        catch (System.Text.Json.JsonException) { return null; }
    }

    // ---- SMS and picture codes -----------------------------------------------------------

    /// <summary>"Sends" a code: keeps it for the key and prints it to the console (the stand-in
    /// has no SMS gateway). The code is Codes:SmsFixedCode / CaptchaFixedText when set.</summary>
    public static string NewCode(string key, bool picture)
    {
        var fixedCode = picture ? _captchaFixed : _smsFixed;
        var code = !string.IsNullOrEmpty(fixedCode) ? fixedCode
            : RandomNumberGenerator.GetInt32(picture ? 1000 : 100000, picture ? 10000 : 1000000).ToString();
        Codes[key] = (code, DateTime.UtcNow.AddMinutes(_codeMinutes));
        Console.WriteLine($"[code] {(picture ? "picture code" : "SMS")} for {key}: {code}");
        return code;
    }

    public static bool CheckCode(string key, string code) =>
        key != null && code != null && Codes.TryGetValue(key, out var entry) && entry.Expires > DateTime.UtcNow &&
        string.Equals(entry.Code, code.Trim(), StringComparison.OrdinalIgnoreCase);
}
