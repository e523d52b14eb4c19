using LanvoBex.Mobile.Data.Models.Account;
using LanvoBex.Mobile.Data.Models.Menu;
using LanvoBex.Mobile.Data.Request.Account;
using LanvoBex.Mobile.Data.Request.Salary;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Interfaces
{
    /// <summary>
    /// 账户
    /// </summary>
    public interface IAccountService
    {
        /// <summary>
        /// 使用账号密码登录
        /// </summary>
        /// <param name="request"></param>
        /// <param name="captchaKey"></param>
        /// <param name="encryptPassword"></param>
        /// <param name="throwExceptionOnFailure">失败是否抛出异常</param>
        /// <returns></returns>
        Task<TokenResultDto> GetTokenAsync(LoginRequest request, string captchaKey, bool encryptPassword, bool throwExceptionOnFailure = true);

        /// <summary>
        /// 更新token
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        Task<TokenResultDto> RefreshTokenAsync(string token, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取用户资料
        /// </summary>
        /// <returns></returns>
        Task<ProfileDto> GetProfileAsync();

        /// <summary>
        /// 获取菜单
        /// </summary>
        /// <returns></returns>
        Task<List<MenuViewDto>> GetMenusAsync();

        /// <summary>
        /// 发送验证码
        /// </summary>
        /// <param name="phoneNum"></param>
        /// <returns></returns>
        Task<bool> SendCaptchaAsync(string phoneNum);

        /// <summary>
        /// 注册
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        Task<IdentityUserDto> RegisterAsync(RegisterRequest request);

        /// <summary>
        /// 创建薪资密码
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        Task<object> CreateSalaryPasswordAsync(SalaryPasswordParam param,CancellationToken cancellationToken=default);

        /// <summary>
        /// 检查薪资密码
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        Task<object> CheckSalaryPasswordAsync(SalaryPasswordParam param,CancellationToken cancellationToken=default);

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="curentPassword"></param>
        /// <param name="newPassword"></param>
        /// <returns></returns>
        Task<object> ChangePasswordAsync(string curentPassword, string newPassword);

        /// <summary>
        /// 检查验证码
        /// </summary>
        /// <param name="username">用户名</param>
        /// <param name="token"></param>
        /// <param name="isSendEmail"></param>
        /// <param name="requestToken"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task CheckVerificationCodeAsync(string username, string token, bool isSendEmail, string requestToken, CancellationToken cancellationToken = default);

        /// <summary>
        /// 检查验证码
        /// </summary>
        /// <param name="phone">用户名</param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task CheckVerificationCodeAsync(string phone, string token, CancellationToken cancellationToken = default);

        /// <summary>
        /// 注销
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task DeregisterAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// 检查设备绑定
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns>第一位是判断是否需要绑定,1需要,-1不需要;第二位是绑定的设备id</returns>
        Task<Tuple<int,string>> CheckDeviceBindingAsync(string deviceId, string token,CancellationToken cancellationToken = default);

        /// <summary>
        /// 绑定设备
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<bool> BindDeviceAsync(string deviceId, string token, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取验证码图片
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<CaptchaDto> GetCaptchaImageAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// 检查账户是否存在, 惟一账户检查
        /// </summary>
        /// <returns></returns>
        Task<CheckUserExistsDto> CheckUserExistsAsync();

    }
}
