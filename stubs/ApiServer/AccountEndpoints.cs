// Stand-in for the app's REST server: the SSO endpoints of IAccountApi (sign-in, token refresh,
// profile, menus, SMS codes, registration, password reset, device binding, deregistration), and
// the personnel search and share count of the "me" page.
using System.Text.Json.Nodes;

namespace ApiServer;

public static class AccountEndpoints
{
    /// <summary>Members of a user record that are not part of its profile.</summary>
    static readonly string[] Private = { "//", "password", "passwordSent", "signedAgreements", "smsLogin", "mustBindDomain" };

    public static void Map(WebApplication app)
    {
        // IAccountApi.NormalLoginAsync / SecureLoginAsync (the app sends the same LoginRequest to both)
        app.MapPost("/api/sso/identity/account/login", Login);
        app.MapPost("/api/sso/identity/account/mobile/login", Login);

        // IAccountApi.RefreshToken: ?refreshToken=..&isAppLogin=true&sourceSysType=32
        app.MapPost("/api/sso/identity/account/refresh", (HttpRequest req) =>
            Auth.UserOfRefreshToken(req.Q("refreshToken")) is { } user
                ? Db.Json(Auth.IssueToken(user))
                : Db.Error(400, "InvalidRefreshToken", "登录已过期，请重新登录"));

        // IAccountApi.GetProfileAsync -> ProfileDto
        app.MapGet("/api/sso/identity/profile", (HttpContext ctx) => Db.Json(Profile(ctx.CurrentUser())));

        // IAccountApi.GetMenusAsync -> List<MenuViewDto> (the app's menu / function tree)
        app.MapGet("/api/sso/permissions/appmainmenus", () => Db.Json(Menus.Tree()));

        // IAccountApi.SendCaptchaAsync: ?phoneNum= -> bool
        app.MapGet("/api/sso/identity/captcha/sms", (HttpRequest req) =>
        {
            var phone = req.Q("phoneNum");
            if (string.IsNullOrWhiteSpace(phone)) return Db.Error(400, "PhoneRequired", "手机号码不能为空");
            Auth.NewCode(phone, false);
            return Db.Json(true);
        });

        // IAccountApi.CheckVerificationCodeAsync(phone, code): ?phonenum=&captchaCode=
        app.MapGet("/api/sso/identity/captcha/validate", (HttpRequest req) =>
            Auth.CheckCode(req.Q("phonenum"), req.Q("captchaCode")) ? Db.Json(true) : Db.Error(400, "InvalidCaptcha", "验证码错误或已过期"));

        // IAccountApi.RegisterAsync: RegisterRequest -> IdentityUserDto
        app.MapPost("/api/sso/identity/users/sfaregister", Register);

        // Password reset: IAccountApi.GetCaptchaAsync, CheckUsernameAsync, SendVerificationCodeAsync,
        // CheckVerificationCodeAsync(username, token, ..), ResetPasswordAsync. The picture answer
        // carries the request token in the "ResetPassword" header; the later steps send it back.
        app.MapGet("/api/sso/identity/account/captcha", (HttpContext ctx) =>
        {
            var requestToken = Guid.NewGuid().ToString("N");
            var text = Auth.NewCode("captcha:" + requestToken, true);
            ctx.Response.Headers["ResetPassword"] = requestToken;
            ctx.Response.Headers["Captchakey"] = requestToken;
            return Results.Bytes(Media.CaptchaBitmap(text), "image/bmp");
        });
        app.MapGet("/api/sso/identity/captcha/image", (HttpContext ctx) =>
        {
            var key = Guid.NewGuid().ToString("N");
            ctx.Response.Headers["Captchakey"] = key;
            return Results.Bytes(Media.CaptchaBitmap(Auth.NewCode("captcha:" + key, true)), "image/bmp");
        });
        app.MapPost("/api/sso/identity/account/checkusername", (HttpRequest req) =>
        {
            var token = req.Headers["ResetPassword"].ToString();
            if (!Auth.CheckCode("captcha:" + token, req.Q("captcha"))) return Db.Error(400, "InvalidCaptcha", "图形验证码错误");
            var user = Auth.FindUser(req.Q("username"));
            if (user == null) return Db.Error(400, "UserNotFound", "用户不存在");
            Resets[token] = (user.L("id"), false);
            return Db.Json(Db.Obj(("email", user.S("email")), ("phoneNumber", user.S("phoneNumber")),
                ("username", user.S("userName")), ("isEnableDomainLogin", user.B("isEnableDomainLogin"))));
        });
        app.MapGet("/api/sso/identity/account/sendtoken", (HttpRequest req) =>
        {
            if (ResetUser(req) is not { } user) return Db.Error(400, "InvalidRequest", "请先校验账号");
            Auth.NewCode(user.S("phoneNumber"), false);
            return Db.Json(true);
        });
        app.MapPost("/api/sso/identity/account/checktoken", (HttpRequest req) =>
        {
            if (ResetUser(req) is not { } user) return Db.Error(400, "InvalidRequest", "请先校验账号");
            if (!Auth.CheckCode(user.S("phoneNumber"), req.Q("token"))) return Db.Error(400, "InvalidCaptcha", "验证码错误或已过期");
            Resets[req.Headers["ResetPassword"].ToString()] = (user.L("id"), true);
            return Db.Json(true);
        });
        app.MapPost("/api/sso/identity/account/resetpassword", async (HttpRequest req) =>
        {
            var body = await Db.BodyAsync(req);
            var token = req.Headers["ResetPassword"].ToString();
            if (ResetUser(req) is not { } user || !Resets[token].Verified) return Db.Error(400, "InvalidRequest", "请先完成短信验证");
            if (string.IsNullOrEmpty(body.S("newPassword"))) return Db.Error(400, "PasswordRequired", "请输入密码");
            user["passwordSent"] = Unescape(body.S("newPassword"));
            Resets.TryRemove(token, out _);
            return Db.Json(true);
        });

        // IAccountApi.ChangePasswordAsync: PasswordMessageDto (current and new, URL-encoded as the app sends them)
        app.MapPost("/api/sso/identity/profile/password", async (HttpContext ctx) =>
        {
            var body = await Db.BodyAsync(ctx.Request);
            var user = ctx.CurrentUser();
            if (!Auth.PasswordMatches(user, body.S("currentPassword"))) return Db.Error(400, "InvalidPassword", "当前密码错误");
            user["passwordSent"] = Unescape(body.S("newPassword"));
            return Db.Json(true);
        });

        // IAccountApi.CheckDeviceBindingAsync / BindDeviceAsync (token passed in the header)
        app.MapGet("/api/sso/identity/users/checksfadeviceid", (HttpContext ctx) =>
        {
            if (ctx.CurrentUser() is not { } user) return Db.Error(401, "Unauthorized", "认证已失效");
            var bound = user.S("deviceId");
            var device = ctx.Request.Q("deviceId");
            return Db.Json(string.IsNullOrEmpty(bound) ? Db.Obj(("status", 1), ("errMsg", ""))
                : bound == device ? Db.Obj(("status", -1), ("errMsg", "")) : Db.Obj(("status", 0), ("errMsg", "账号已绑定其他设备")));
        });
        app.MapPost("/api/sso/identity/users/bindsfadeviceid", async (HttpContext ctx) =>
        {
            if (ctx.CurrentUser() is not { } user) return Db.Error(401, "Unauthorized", "认证已失效");
            user["deviceId"] = (await Db.BodyAsync(ctx.Request)).S("deviceId");
            return Db.Json(true);
        });

        // IAccountApi.DeregisterAsync: the signed-in user's account is closed (removed with its
        // functions); its tokens stop working and its name can't sign in again.
        app.MapDelete("/api/sso/identity/users/deregister", (HttpContext ctx) =>
        {
            var user = ctx.CurrentUser();
            if (user.B("isAdmin")) return Db.Error(400, "AdminCannotDeregister", "管理员账号不能注销");
            Db.List("users").Remove(user);
            foreach (var functions in Db.List("userFunctions").Rows().Where(f => f.L("userId") == user.L("id")).ToList())
                Db.List("userFunctions").Remove(functions);
            return Db.Json(true);
        });

        // IKaApi.QueryEmployeePersonnelInfoListAsync: the personnel records (seed "personnel", as
        // PersonnelListItemDto) whose employee number or name holds TalentEmpNoOrName, paged.
        app.MapPost("/mobile/api/basedata/groupemployees/talent/_search", async (HttpRequest req) =>
        {
            var word = (await Db.BodyAsync(req)).S("talentEmpNoOrName")?.Trim();
            var rows = Db.List("personnel").Rows().Where(p => string.IsNullOrEmpty(word) ||
                p.S("employeeNo")?.Contains(word, StringComparison.OrdinalIgnoreCase) == true ||
                p.S("name")?.Contains(word, StringComparison.OrdinalIgnoreCase) == true).OrderBy(p => p.S("employeeNo")).ToList();
            return Db.Paged(Db.Page(rows, req));
        });

        // IAppRecordApi.ShareSuccessStatisticsAsync: one share of the signed-in user counted (seed "contentShares")
        app.MapPost("/mobile/api/sys/content/share", (HttpContext ctx) =>
        {
            Db.List("contentShares").Add(Db.Obj(("userId", ctx.CurrentUser().L("id")), ("shareTime", Db.Now())));
            return Db.Json(true);
        });

        // IAccountApi.CheckUserExistsAsync
        app.MapGet("/api/sso/identity/users/exist", (HttpContext ctx) =>
            Db.Json(Db.Obj(("isExist", ctx.CurrentUser() != null), ("message", ""))));
    }

    /// <summary>A password the app sends URL-encoded (PasswordHelper.EncryptUserPassword(p, true)):
    /// the reset, change and deletion requests.</summary>
    public static string Unescape(string password) => password == null ? null : Uri.UnescapeDataString(password);

    /// <summary>request token of a reset -> (user, SMS code checked)</summary>
    static readonly System.Collections.Concurrent.ConcurrentDictionary<string, (long UserId, bool Verified)> Resets = new();

    static JsonObject ResetUser(HttpRequest req) =>
        Resets.TryGetValue(req.Headers["ResetPassword"].ToString(), out var r) ? Auth.Users().FirstOrDefault(u => u.L("id") == r.UserId) : null;

    public static JsonObject Profile(JsonObject user)
    {
        var profile = user.Clone();
        foreach (var name in Private) profile.Remove(name);
        return profile;
    }

    /// <summary>
    /// LoginRequest -> TokenResultDto. In order: user and password (400 InvalidUserNameOrPassword);
    /// binding a domain account when DomainUserName is sent, or asking for one (403
    /// Must_Bind_DominName); with CheckPolicy, the agreements to sign (403 NotSignedPrivacy /
    /// NotCrossBorderTransfer / NotAllPolicy); for an SMS user, the phone code (isSmsLogin=true
    /// until PhoneNumber and CaptchaCode come along; a user without a phone binds the one sent).
    /// </summary>
    static async Task<IResult> Login(HttpRequest req)
    {
        var body = await Db.BodyAsync(req);
        var name = body.S("username")?.Trim();
        var user = Auth.FindUser(name);
        var viaDomain = user != null && string.Equals(user.S("domainUserName"), name, StringComparison.OrdinalIgnoreCase);
        var account = viaDomain ? DomainAccount(name) : user;
        if (user == null || account == null || !Auth.PasswordMatches(account, body.S("password")))
            return Db.Error(400, "InvalidUserNameOrPassword", "用户名或密码错误");
        if (user.B("isLocked")) return Db.Error(400, "UserLocked", "账号已被锁定，请联系管理员");

        var domainName = body.S("domainUserName");
        if (!string.IsNullOrWhiteSpace(domainName))
        {
            var domain = DomainAccount(domainName);
            if (domain == null || !Auth.PasswordMatches(domain, body.S("domainPassWord")))
                return Db.Error(400, "InvalidDomainAccount", "域账号或密码错误");
            if (Auth.Users().Any(u => u != user && string.Equals(u.S("domainUserName"), domainName, StringComparison.OrdinalIgnoreCase)))
                return Db.Error(400, "DomainAccountInUse", "该域账号已绑定其他账号");
            user["domainUserName"] = domain.S("userName");
            user["mustBindDomain"] = false;
            user["isEnableDomainLogin"] = true;
        }
        else if (user.B("mustBindDomain"))
        {
            return Db.Error(403, "Must_Bind_DominName", "请绑定域账号后登录");
        }

        if (body.B("checkPolicy"))
        {
            var unsigned = AppEndpoints.UnsignedRequiredTypes(user);
            if (unsigned.Contains(1) && unsigned.Contains(2)) return Db.Error(403, "NotAllPolicy", "请阅读并同意用户隐私政策和跨境传输同意函");
            if (unsigned.Contains(1)) return Db.Error(403, "NotSignedPrivacy", "请阅读并同意用户隐私政策");
            if (unsigned.Contains(2)) return Db.Error(403, "NotCrossBorderTransfer", "请阅读并同意跨境传输同意函");
        }

        if (user.B("smsLogin"))
        {
            var phone = body.S("phoneNumber");
            var code = body.S("captchaCode");
            if (string.IsNullOrEmpty(phone) || string.IsNullOrEmpty(code))
                return Db.Json(Db.Obj(("isSmsLogin", true), ("phoneNumber", user.S("phoneNumber")), ("userId", user.L("id")), ("userKey", user.S("userKey"))));
            if (!string.IsNullOrEmpty(user.S("phoneNumber")) && user.S("phoneNumber") != phone)
                return Db.Error(400, "PhoneMismatch", "手机号与账号绑定的手机号不一致");
            if (!Auth.CheckCode(phone, code)) return Db.Error(400, "InvalidCaptcha", "验证码错误或已过期");
            user["phoneNumber"] = phone;
        }

        var token = Auth.IssueToken(user);
        token["privacyAgreementList"] = AppEndpoints.AgreementsOf(user, forToken: true);
        return Db.Json(token);
    }

    static JsonObject DomainAccount(string name) => Db.List("domainAccounts").Rows()
        .FirstOrDefault(d => string.Equals(d.S("userName"), name, StringComparison.OrdinalIgnoreCase));

    /// <summary>Creates the user (and its employee unless an existing one was chosen) after the
    /// SMS code check; the user name must be free.</summary>
    static async Task<IResult> Register(HttpRequest req)
    {
        var body = await Db.BodyAsync(req);
        var userName = body.S("userName")?.Trim();
        var phone = body.S("phoneNumber")?.Trim();
        if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(body.S("password")))
            return Db.Error(400, "InvalidRequest", "注册信息不完整", null, ("用户名和密码不能为空", "UserName"));
        if (!Auth.CheckCode(phone, body.S("captchaCode")))
            return Db.Error(400, "InvalidCaptcha", "验证码错误或已过期", null, ("验证码错误或已过期", "CaptchaCode"));
        if (Auth.FindUser(userName) != null || Auth.FindUser(phone) != null)
            return Db.Error(400, "DuplicateUserName", "用户已存在", null, ($"用户名 {userName} 已被注册", "UserName"));

        var distributor = Db.Table("Distributor").Rows().FirstOrDefault(d => d.L("id") == body.L("distributorId"));
        var employeeId = body.L("employeeId");
        if (employeeId == 0)
        {
            employeeId = Db.NextId();
            Db.Table("Employee").Add(Db.Obj(("id", employeeId), ("name", body.S("name")), ("code", "E" + employeeId),
                ("belongType", 2), ("gender", body.L("gender")), ("mobilePhone", phone), ("idCard", body.S("idCard")),
                ("eMail", body.S("email")), ("type", long.TryParse(body.S("empType"), out var t) ? t : 0), ("deptId", body.L("deptId")),
                ("orgDistributorId", body.L("distributorId")), ("distributorContractId", body.L("distributorContractId")),
                ("companyId", body.L("companyId")), ("isValid", true), ("createTime", Db.Now()), ("modifyTime", Db.Now())));
        }
        var user = Db.Obj(("id", Db.NextId()), ("userName", userName), ("password", body.S("password")),
            ("name", body.S("name")), ("surname", body.S("surname")), ("email", body.S("email")), ("phoneNumber", phone),
            ("employeeId", employeeId), ("employeeCode", "E" + employeeId), ("employeeName", body.S("name")),
            ("isAdmin", false), ("companyId", body.L("companyId")), ("companyName", distributor?.S("name")),
            ("orgId", body.L("deptId")), ("orgDistributorId", body.L("distributorId")), ("orgDistributorName", distributor?.S("name")),
            ("belongType", 2), ("employeeType", long.TryParse(body.S("empType"), out var et) ? et : 0),
            ("appCustTypeList", new JsonArray()), ("employeeTypeList", new JsonArray()), ("isEnableDomainLogin", false),
            ("userKey", "SFA"), ("tenantId", body.L("companyId").ToString()), ("signedAgreements", new JsonArray()));
        Db.List("users").Add(user);
        Db.List("userFunctions").Add(Db.Obj(("userId", user.L("id")), ("functions", Db.Arr(Db.List("defaultFunctions")))));
        return Db.Json(Profile(user));
    }
}
