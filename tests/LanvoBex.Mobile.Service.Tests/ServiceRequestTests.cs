using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Authentication;
using System.Text;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Extensions.Service;
using LanvoBex.Mobile.Data.Models.AppRecord;
using LanvoBex.Mobile.Data.Request.Account;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Implements.Remote;
using Refit;
using Xunit;

namespace LanvoBex.Mobile.Service.Tests
{
    /// <summary>
    /// The services' Refit clients against a local listener: what a call sends, how a failed
    /// response reaches the caller, and how tokens travel.
    /// </summary>
    public class ServiceRequestTests
    {
        public static IEnumerable<object[]> Calls => new[]
        {
            new object[] { "sale order", (Func<Task>)(() => new SaleOrderService().GetAsync(42)), "{\"Id\":42}", "GET", "/mobile/api/sale/saleorder/42", null },
            new object[] { "app record", (Func<Task>)(() => new AppRecordService().LoginStatisticsAsync(new LoginStatisticsParam { AppVersion = "1.2.3" })), "{}", "POST", "/mobile/api/basedata/ssouserloginlog", "\"AppVersion\":\"1.2.3\"" },
            new object[] { "file", (Func<Task>)(() => new FileService().UploadImages(new MemoryStream(Encoding.UTF8.GetBytes("jpeg-bytes")), "shop.jpg", width: 200)), "{\"FullUrl\":\"u\"}", "POST", "/mobile/api/importexport/file/upload/image?width=200&height=0", "filename=shop.jpg" },
        };

        [Theory]
        [MemberData(nameof(Calls))]
        public async Task Service_call_sends_its_api_request(string group, Func<Task> call, string reply, string method, string pathStart, string bodyPart)
        {
            LocalServer.Answer(200, reply);
            await call();
            var seen = LocalServer.Last;
            Assert.True(seen != null, group);
            Assert.Equal(method, seen.Method);
            Assert.StartsWith(pathStart, seen.PathAndQuery);
            if (bodyPart != null) Assert.Contains(bodyPart, seen.Body);
        }

        [Theory]
        [InlineData(400, "{\"error\":{\"code\":1,\"message\":\"库存不足\"}}", typeof(RequestFailedException), "库存不足")]
        [InlineData(502, "", typeof(RequestFailedException), "服务器响应失败")]
        [InlineData(401, "expired", typeof(AuthenticationException), "expired")]
        [InlineData(500, "oops", typeof(ApiException), null)]
        public async Task Failed_response_reaches_the_caller_as_the_app_error(int status, string body, Type expected, string message)
        {
            LocalServer.Answer(status, body);
            var error = await Assert.ThrowsAnyAsync<Exception>(() => new SaleOrderService().GetAsync(7));
            Assert.IsType(expected, error);
            if (message != null) Assert.Equal(message, error.Message);
        }

        /// <summary>城市选择: the user's recent cities come back with their names, the rows carrying
        /// the user's name as the server sends it.</summary>
        [Fact]
        public async Task Recent_cities_are_read_from_rows_with_the_users_name()
        {
            LocalServer.Answer(200, "[{\"Id\":1,\"UserId\":10001,\"UserName\":\"sales01\",\"CityId\":320100,\"CityName\":\"南京市\"}]");
            var cities = await new BaseDataService().GetRecentlyVisitedCitiesAsync(10001);
            Assert.Equal("南京市", Assert.Single(cities).Name);
        }

        [Fact]
        public async Task Secure_login_sends_the_captcha_key_and_the_cleaned_user_and_returns_the_token()
        {
            LocalServer.Answer(200, "{\"AccessToken\":\"a1\",\"RefreshToken\":\"r1\"}");
            var token = await new AccountService().GetTokenAsync(new LoginRequest { Username = " u1\t", Password = "p" }, "ck-1", encryptPassword: true);
            var seen = LocalServer.Last;
            Assert.Equal("/api/sso/identity/account/mobile/login", seen.PathAndQuery);
            Assert.Equal("ck-1", seen.Headers["Captchakey"]);
            Assert.Contains("\"Username\":\"u1\"", seen.Body);
            Assert.Contains("\"IsAppLogin\":true", seen.Body);
            Assert.Equal("a1", token.AccessToken);
        }

        [Fact]
        public async Task Refresh_sends_the_refresh_token_in_the_query()
        {
            LocalServer.Answer(200, "{\"AccessToken\":\"a2\"}");
            var token = await new AccountService().RefreshTokenAsync("r1");
            var query = LocalServer.Last.PathAndQuery;
            Assert.StartsWith("/api/sso/identity/account/refresh?", query);
            Assert.Contains("refreshToken=r1", query);
            Assert.Contains("sourceSysType=32", query);
            Assert.Equal("a2", token.AccessToken);
        }

        [Fact]
        public async Task Device_binding_check_sends_the_token_as_bearer_and_hides_failures()
        {
            LocalServer.Answer(200, "{\"Status\":1,\"ErrMsg\":\"ok\"}");
            var result = await new AccountService().CheckDeviceBindingAsync("dev1", "tok");
            Assert.Equal("Bearer tok", LocalServer.Last.Headers["Authorization"]);
            Assert.Equal(Tuple.Create(1, "ok"), result);

            LocalServer.Answer(500, "down");
            Assert.Equal(Tuple.Create(0, string.Empty), await new AccountService().CheckDeviceBindingAsync("dev1", "tok"));
        }

        [Fact]
        public void Stock_task_keys_of_other_distributor_and_company_ids_are_other_entries()
        {
            var cache = new Dictionary<StockTaskKey, int> { [new StockTaskKey { DistributorId = 12, CompanyId = 3, ProductId = new List<long> { 5 } }] = 1 };
            Assert.False(cache.ContainsKey(new StockTaskKey { DistributorId = 1, CompanyId = 23, ProductId = new List<long> { 5 } }));
            Assert.True(cache.ContainsKey(new StockTaskKey { DistributorId = 12, CompanyId = 3, ProductId = new List<long> { 5 } }));
        }

        [Fact]
        public void Stock_keys_of_other_ids_or_another_null_id_are_other_entries()
        {
            var cache = new Dictionary<StockKey, int> { [new StockKey { DistributorId = 12, CompanyId = 3, ProductId = 5, WarehouseId = 7 }] = 1 };
            Assert.False(cache.ContainsKey(new StockKey { DistributorId = 1, CompanyId = 23, ProductId = 5, WarehouseId = 7 }));
            Assert.False(cache.ContainsKey(new StockKey { DistributorId = 12, CompanyId = 3, ProductId = 5, BranchId = 7 }));
            Assert.True(cache.ContainsKey(new StockKey { DistributorId = 12, CompanyId = 3, ProductId = 5, WarehouseId = 7 }));
        }
    }
}
