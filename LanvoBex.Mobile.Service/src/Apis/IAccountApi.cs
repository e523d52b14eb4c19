using LanvoBex.Mobile.Data.Models.Account;
using LanvoBex.Mobile.Data.Models.Menu;
using LanvoBex.Mobile.Data.Models.User;
using LanvoBex.Mobile.Data.Request.Account;

using Refit;

using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Request.Salary;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Service.Apis
{
    /// <summary>
    /// 账户相关API
    /// </summary>
    public interface IAccountApi
    {
        /// <summary>
        /// 密码登录
        /// </summary>
        [Post("/api/sso/identity/account/login")]
        Task<ApiResponse<TokenResultDto>> NormalLoginAsync([Body][AliasAs("input")]LoginRequest request, CancellationToken cancellationToken = default);
        /// <summary>
        /// 扫码登录
        /// </summary>
        [Post("/api/sso/identity/account/mobile/login")]
        Task<ApiResponse<TokenResultDto>> SecureLoginAsync([Body][AliasAs("input")]LoginRequest request, [Header("Captchakey")]string captchaKey, CancellationToken cancellationToken = default);
        /// <summary>
        /// 令牌刷新
        /// </summary>
        [Post("/api/sso/identity/account/refresh")]
        Task<ApiResponse<TokenResultDto>> RefreshToken([Query]string refreshToken, bool isAppLogin = true, int sourceSysType = 32, CancellationToken cancellationToken = default);
        /// <summary>
        /// 获取用户信息
        /// </summary>
        [Get("/api/sso/identity/profile")]
        Task<ApiResponse<ProfileDto>> GetProfileAsync();
        /// <summary>
        /// 获取菜单
        /// </summary>
        [Get("/api/sso/permissions/appmainmenus")]
        Task<ApiResponse<List<MenuViewDto>>> GetMenusAsync();
        /// <summary>
        /// 发送验证码
        /// </summary>
        [Get("/api/sso/identity/captcha/sms")]
        Task<ApiResponse<bool>> SendCaptchaAsync([Query]string phoneNum);
        /// <summary>
        /// 注册用户
        /// </summary>
        [Post("/api/sso/identity/users/sfaregister")]
        Task<ApiResponse<IdentityUserDto>> RegisterAsync([Body]RegisterRequest request);
        /// <summary>
        /// 创建薪酬密码
        /// </summary>
        [Post("/api/sso/identity/users/createuserwagepassword")]
        Task<ApiResponse<object>> CreateSalaryPasswordAsync([Body]SalaryPasswordParam param, CancellationToken cancellationToken = default);
        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="dto">请求参数</param>
        /// <returns>是否修改</returns>
        [Post("/api/sso/identity/profile/password")]
        Task<ApiResponse<object>> ChangePasswordAsync(PasswordMessageDto dto);
        /// <summary>
        /// 检查薪酬密码
        /// </summary>
        [Post("/api/sso/identity/users/checkuserwagepassword")]
        Task<ApiResponse<object>> CheckSalaryPasswordAsync([Body]SalaryPasswordParam param, CancellationToken cancellationToken = default);
        /// <summary>
        /// Ocr验证码/滑动验证码获取
        /// </summary>
        [Get("/api/sso/identity/account/captcha")]
        Task<ApiResponse<System.Net.Http.HttpContent>> GetCaptchaAsync([Query]string uuid, CancellationToken cancellationToken = default);
        /// <summary>
        /// 校验账号
        /// </summary>
        [Post("/api/sso/identity/account/checkusername")]
        Task<ApiResponse<CheckUsernameResultDto>> CheckUsernameAsync([Query]string username, [Query]string captcha, [Header("ResetPassword")]string requestToken, CancellationToken cancellationToken = default);
        /// <summary>
        /// 发送验证码
        /// </summary>
        [Get("/api/sso/identity/account/sendtoken")]
        Task<ApiResponse<object>> SendVerificationCodeAsync([Query]string username, bool isSendEmail, [Header("ResetPassword")] string requestToken, CancellationToken cancellationToken = default);
        /// <summary>
        /// 校验验证码
        /// </summary>
        [Post("/api/sso/identity/account/checktoken")]
        Task<ApiResponse<object>> CheckVerificationCodeAsync([Query]string username, string token, bool isSendEmail, [Header("ResetPassword")] string requestToken, CancellationToken cancellationToken = default);
        /// <summary>
        /// 校验验证码登录
        /// </summary>
        [Get("/api/sso/identity/captcha/validate")]
        Task<ApiResponse<object>> CheckVerificationCodeAsync([Query][AliasAs("phonenum")]string phone, [Query]string captchaCode, CancellationToken cancellationToken = default);
        /// <summary>
        /// 重置密码
        /// </summary>
        [Post("/api/sso/identity/account/resetpassword")]
        Task<ApiResponse<object>> ResetPasswordAsync([Body]PasswordMessageDto request, [Header("ResetPassword")] string requestToken, CancellationToken cancellationToken = default);
        /// <summary>
        /// 删除用户
        /// </summary>
        [Delete("/api/sso/identity/users/{id}")]
        Task<ApiResponse<object>> DeleteAsync(long id, CancellationToken cancellationToken = default);
        /// <summary>
        /// 注销账户
        /// </summary>
        [Delete("/api/sso/identity/users/deregister")]
        Task<ApiResponse<object>> DeregisterAsync(CancellationToken cancellationToken = default);
        /// <summary>
        /// 检查设备是否可绑定
        /// </summary>
        /// <param name="deviceId">设备ID</param>
        /// <param name="token">登录令牌(Authorization header)</param>
        [Get("/api/sso/identity/users/checksfadeviceid")]
        Task<ApiResponse<DeviceIdCheckResultDto>> CheckDeviceBindingAsync(string deviceId, [Header("Authorization")] string token, CancellationToken cancellationToken = default);
        /// <summary>
        /// 绑定设备
        /// </summary>
        /// <param name="data">请求参数</param>
        /// <param name="token">登录令牌(Authorization header)</param>
        [Post("/api/sso/identity/users/bindsfadeviceid")]
        Task<ApiResponse<bool>> BindDeviceAsync([Body] object data, [Header("Authorization")] string token, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取验证码图片
        /// </summary>
        [Get("/api/sso/identity/captcha/image")]
        Task<ApiResponse<System.IO.Stream>> GetCaptchaImageAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// 检查用户是否存在
        /// </summary>
        [Get("/api/sso/identity/users/exist")]
        Task<ApiResponse<CheckUserExistsDto>> CheckUserExistsAsync();
    }
}
