/*
 * Wraps the IAccountApi client for login, token refresh, profile and menus, captcha, registration,
 * salary and account passwords, verification codes, device binding and deregistration. Most
 * methods await one client call and return the inherited HandleResponse result. The verification
 * and deregistration methods return nothing and call ApiResponseHelper only when the status code
 * is not a success. The device methods build a Bearer authorization value from the token, and the
 * captcha image call also returns a key read from a response header, the kind of value
 * GetTokenAsync takes as captchaKey.
 */
using Refit;
using LanvoBex.Mobile.Data.Models.Account;
using LanvoBex.Mobile.Data.Models.Menu;
using LanvoBex.Mobile.Data.Models.User;
using LanvoBex.Mobile.Data.Request.Account;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Request.Salary;

namespace LanvoBex.Mobile.Service.Implements.Remote
{
    public class AccountService : BaseApiService<IAccountApi>, IAccountService
    {
        public async Task<TokenResultDto> GetTokenAsync(LoginRequest request, string captchaKey, bool encryptPassword, bool throwExceptionOnFailure = true)
        {
            // Every request through this method is marked as an app login, overwriting whatever
            // the caller set.
            request.IsAppLogin = true;
            if (!string.IsNullOrEmpty(request.Username))
            {
                // The username is trimmed, then any carriage return, newline or tab left inside is
                // removed, so " ab\tc\n" becomes "ab\tc" and then "abc"; null or empty usernames
                // are left as they are.
                request.Username = request.Username.Trim();
                request.Username = request.Username.Replace("\r", string.Empty).Replace("\n", string.Empty).Replace("\t", string.Empty);
            }

            ApiResponse<TokenResultDto> response;
            // encryptPassword chooses the secure endpoint, which also receives captchaKey; the
            // normal endpoint gets only the request, so captchaKey is not used on that path.
            if (encryptPassword)
            {
                response = await Client.SecureLoginAsync(request,captchaKey);
            }
            else
            {
                response = await Client.NormalLoginAsync(request);
            }
            
            // With throwExceptionOnFailure false, the raw Content is returned directly and
            // HandleResponse is never applied to the response.
            return throwExceptionOnFailure ? HandleResponse(response) : response.Content;
        }

        public async Task<TokenResultDto> RefreshTokenAsync(string token, CancellationToken cancellationToken = default)
        {
            // The true and 32 arguments are fixed values sent with every refresh.
            var response = await Client.RefreshToken(token, true, 32, cancellationToken);
            return HandleResponse(response);
        }

        public async Task<ProfileDto> GetProfileAsync()
        {
            var response = await Client.GetProfileAsync();
            return HandleResponse(response);
        }

        public async Task<List<MenuViewDto>> GetMenusAsync()
        {
            var response = await Client.GetMenusAsync();
            return HandleResponse(response);
        }

        public async Task<bool> SendCaptchaAsync(string phoneNum)
        {
            var response = await Client.SendCaptchaAsync(phoneNum);
            return HandleResponse(response);
        }

        public async Task<IdentityUserDto> RegisterAsync(RegisterRequest request)
        {
            var response = await Client.RegisterAsync(request);
            return HandleResponse(response);
        }

        public async Task<object> CreateSalaryPasswordAsync(SalaryPasswordParam param, CancellationToken cancellationToken = default)
        {
            var response = await Client.CreateSalaryPasswordAsync(param, cancellationToken);
            return HandleResponse(response);
        }

        public async Task<object> CheckSalaryPasswordAsync(SalaryPasswordParam param, CancellationToken cancellationToken = default)
        {
            var response = await Client.CheckSalaryPasswordAsync(param, cancellationToken);
            return HandleResponse(response);
        }

        public async Task<object> ChangePasswordAsync(string curentPassword, string newPassword)
        {
            // Both passwords go into one PasswordMessageDto and are sent as given; no comparison
            // or validation happens here.
            var message = new PasswordMessageDto
            {
                CurrentPassword = curentPassword,
                NewPassword = newPassword
            };
            var response = await Client.ChangePasswordAsync(message);
            return HandleResponse(response);
        }

        public async Task CheckVerificationCodeAsync(string username, string token, bool isSendEmail, string requestToken, CancellationToken cancellationToken = default)
        {
            var response = await Client
                .CheckVerificationCodeAsync(username, token, isSendEmail, requestToken, cancellationToken);
            // A success status simply ends the method, and any other status is handed to
            // ApiResponseHelper.HandleResponse, which decides what a failed response produces.
            if (!response.IsSuccessStatusCode)
            {
                ApiResponseHelper.HandleResponse(response);
                return;
            }
        }

        /// <summary>
        /// This overload takes a phone number instead of a username and handles the status the same
        /// way.
        /// </summary>
        public async Task CheckVerificationCodeAsync(string phone, string token,CancellationToken cancellationToken = default)
        {
            var response = await Client.CheckVerificationCodeAsync(phone, token, cancellationToken);
            if (!response.IsSuccessStatusCode)
            {
                ApiResponseHelper.HandleResponse(response);
                return;
            }
        }

        public async Task DeregisterAsync(CancellationToken cancellationToken = default)
        {
            var response = await Client.DeregisterAsync(cancellationToken);
            if (!response.IsSuccessStatusCode)
            {
                ApiResponseHelper.HandleResponse(response);
                return;
            }
        }

        public async Task<Tuple<int,string>> CheckDeviceBindingAsync(string deviceId,string token, CancellationToken cancellationToken = default)
        {
            try
            {
                // The token is sent as "Bearer <token>", and the continuation turns the handled
                // result into a pair of its Status and Message.
                return await Client.CheckDeviceBindingAsync(deviceId, $"Bearer {token}", cancellationToken)
                    .ContinueWith(task =>
                    {
                        task.Result.EnsureSuccessStatusCodeAsync();
                        var result = ApiResponseHelper.HandleResponse(task.Result);
                        return Tuple.Create(result.Status, result.Message);
                    }, cancellationToken);
            }
            catch (Exception ex)
            {
                // Any exception raised while awaiting the call or its continuation yields the pair
                // (0, empty string) instead of propagating.
                return Tuple.Create(0, string.Empty);
            }
        }

        public async Task<bool> BindDeviceAsync(string deviceId,string token, CancellationToken cancellationToken = default)
        {
            // The device id is wrapped in an anonymous object, so it is sent as a single deviceId
            // property; the bool from HandleResponse is the result.
            return await Client.BindDeviceAsync(new { deviceId }, $"Bearer {token}", cancellationToken).
                ContinueWith(task =>
                {
                    task.Result.EnsureSuccessStatusCodeAsync();
                    var result = ApiResponseHelper.HandleResponse(task.Result);
                    return result;
                }, cancellationToken);
        }

        public async Task<CaptchaDto> GetCaptchaImageAsync(CancellationToken cancellationToken = default)
        {
            var r = await Client.GetCaptchaImageAsync(cancellationToken);
            string captchaKey = null;
            // The first value of the Captchakey header becomes CaptchaKey. If the header is absent
            // or empty, the key stays null and the image stream is still returned.
            if (r.Headers.TryGetValues("Captchakey", out var captchakeies) && captchakeies?.Count() > 0)
            {
                captchaKey = captchakeies.FirstOrDefault();
            }
            var stream = HandleResponse(r);
            return new CaptchaDto
            {
                Stream = stream,
                CaptchaKey = captchaKey
            };
        }

        public async Task<CheckUserExistsDto> CheckUserExistsAsync()
        {
            var response=await Client.CheckUserExistsAsync();
            return HandleResponse(response);
        }
    }
}
