/*
 * Replays a saved login after a caller-supplied check such as a biometric prompt succeeds.
 * FastLoginModel reads the encrypted user name and password that LoginModel.LoginAsync stored
 * after an earlier sign-in, decrypts them and passes them back through LoginAsync. LocalAuth
 * handles the gesture-pattern password. It turns a sequence of 3x3 grid points into letters,
 * encrypts the letters with AES, hashes the result with MD5 and keeps the hex string in
 * PreferenceService. A check recomputes the same string and compares it with the saved one.
 * Biometric and gesture flags are read and written straight through PreferenceService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Core.LocalAuthentication.PatternLock;
using Xamarin.Forms;
using Xamarin.Essentials;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Core.Shared;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Request.Account;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Extensions;
using System.Security.Cryptography;
using LanvoBex.Mobile.Core.Services;
using System.Threading;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Data.Models.Account;
using LanvoBex.Mobile.Core.LocalAuthentication;
using Point = LanvoBex.Mobile.Core.LocalAuthentication.PatternLock.Point;

namespace LanvoBex.Mobile.Core.ViewModels.Security
{
    public class FastLoginModel : LoginModel
    {
        /// <summary>
        /// One LocalAuth per model. Its constructor is internal, so only this assembly can create
        /// one.
        /// </summary>
        public LocalAuth LocalAuthentication { get; } = new LocalAuth();

        public FastLoginModel() : base()
        {

        }

        /// <summary>
        /// When authenticateFunc returns false the method returns quietly and makes no login
        /// attempt. When it returns true but no saved credentials exist, it throws.
        /// </summary>
        public async Task AutoLoginAsync(Func<CancellationToken, Task<bool>> authenticateFunc,
                                         CancellationToken cancellationToken = default)
        {
            if (!await authenticateFunc(cancellationToken))
            {
                return;
            }

            var name = FastLoginUserName;
            var pwd = FastLoginPwd;

            // If either saved value is empty, no request is sent, so a store with only one of the
            // two values never produces a half-filled login.
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(pwd))
            {
                throw new CaltaRo1Exception("没有找到用户信息");
            }

            var request = new LoginRequest
            {
                PlatformUUId = DependencyService.Get<IDeviceInfoService>().DeviceUUId,
                Username = DecryptUserName(name),
                Password = DecryptPassword(pwd),
            };

            // LoginAsync encrypts the same name and password again and writes them back, so the
            // saved pair survives a successful fast login.
            await LoginAsync(request, true);
        }

        /// <summary>
        /// Swapping the main page touches the UI, so it is queued on the main thread. The returned
        /// task is already complete before the page actually changes.
        /// </summary>
        public Task ToLoginPageAsync()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                App.SetupMainPage(TriggerType.NoFastLogin);
            });

            return Task.CompletedTask;
        }
    }
    public class LocalAuth
    {
        /// <summary>
        /// Row-major 3x3 letter grid indexed by Row * 3 + Column. For example, Row 1, Column 2
        /// gives index 5, which is "d". The computed index must fall within 0..8, or the lookup
        /// throws.
        /// </summary>
        private static readonly string[] PasswordMat =
        {
            "q", "w", "e",
            "a", "s", "d",
            "z", "x", "v",
        };

        private const string SecretKey = "YOUR_GESTURE_SECRET_KEY";

        internal LocalAuth() { }

        public void SaveGesturePassword(List<Point> points)
        {
            // A null or empty pattern is ignored, so any pattern saved earlier stays in place.
            if (points == null || !points.Any())
            {
                return;
            }
            PreferenceService.SaveGesturePassword(SecretPassword(points));
        }

        public void ClearGesturePassword()
        {
            PreferenceService.CloseGesturePassword();
        }
        public void ClearBiometricSet()
        {
            PreferenceService.RemoveBiometricSet();
        }

        public bool CheckGesturePassword(List<Point> points)
        {
            if (points == null || !points.Any())
            {
                return false;
            }

            // When no pattern has been saved, this returns false, so no input can ever match an
            // unset gesture.
            string setPwd = PreferenceService.GetGesturePassword();
            if (string.IsNullOrEmpty(setPwd))
            {
                return false;
            }

            var checkPwd = SecretPassword(points);
            // The key and IV are fixed, so the same point sequence always yields the same string.
            // The order of the points matters as well as which points are used.
            return string.Equals(setPwd, checkPwd);
        }

        /// <summary>
        /// Example: points (0,0), (1,1), (2,2) map to indices 0, 4 and 8, which join into "qsv".
        /// That text is AES-encrypted, MD5-hashed and hex-encoded. An empty input returns "".
        /// </summary>
        private string SecretPassword(List<Point> points)
        {
            if (points == null || !points.Any())
            {
                return "";
            }

            // MD5<AES( Point.Value.Join("") )>
            var sourcePwd = string.Join("", points.Select(point =>
            {
                int index = point.Row * 3 + point.Column;
                return PasswordMat[index];
            }));
            return SecurityHelper.EncryptAES(sourcePwd, SecretKey, "YOUR_IV_16_CHARS").Md5().Hex();
        }

        /// <summary>
        /// BiometricType.None means biometric login is off. LoginManageViewModel treats any other
        /// value as enabled.
        /// </summary>
        public BiometricType IsSetBiometricLogin
        {
            get => PreferenceService.IsSetBiometricLogin;
            set => PreferenceService.IsSetBiometricLogin = value;
        }

        public bool IsSetGesturePassword => PreferenceService.IsSetGesturePassword;
    }
}
