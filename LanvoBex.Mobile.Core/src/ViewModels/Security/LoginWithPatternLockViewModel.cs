/*
 * Checks a drawn gesture against the stored gesture password and, on a match, performs a quick
 * login. PatternDrawingCommand records each drawing's points and sets IsVerifyError as the drawing
 * changes. PatternCompleteCommand then acts on that flag, counting failures until the limit sends
 * the user to the login page. The recorded points are used only to tell whether anything was drawn
 * since the last completion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.LocalAuthentication.PatternLock;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Point = LanvoBex.Mobile.Core.LocalAuthentication.PatternLock.Point;

namespace LanvoBex.Mobile.Core.ViewModels.Security
{
    public class LoginWithPatternLockViewModel : PatternLockViewModel
    {
        private const string VerifyPasswordText = "请绘制手势密码";
        /// <summary>
        /// The sixth failed drawing redirects the user, so the remaining-tries message counts down
        /// from 5 to 1.
        /// </summary>
        private const int MaxTryCount = 6;

        private int _tryCount;
        private FastLoginModel _loginModel;
        private List<Point> _drawingPoints = new List<Point>();
        private bool _agreeTerms;

        public LoginWithPatternLockViewModel()
        {
            _loginModel = new FastLoginModel();
            Text(VerifyPasswordText);
        }

        /// <summary>
        /// Runs for each drawing update, so IsVerifyError reflects the most recent points passed,
        /// null included.
        /// </summary>
        public ICommand PatternDrawingCommand => new Command<List<Point>>((points) =>
        {
            _drawingPoints.Clear();
            if (points != null)
            {
                _drawingPoints.AddRange(points);
            }

            IsVerifyError = !_loginModel.LocalAuthentication.CheckGesturePassword(points);
        });

        public ICommand PatternCompleteCommand => new AsyncCommand(async () =>
        {
            // A completion with no points recorded since the last one is ignored and does not
            // count as a failed try.
            if (!_drawingPoints.Any())
            {
                return;
            }

            // Clearing here makes a repeated completion without a new drawing return early at the
            // check above.
            _drawingPoints.Clear();

            if (IsVerifyError)
            {
                _tryCount++;

                if (_tryCount >= MaxTryCount)
                {
                    DialogService.Toast($"超过最大尝试次数，请使用账号密码登录！");
                    _loginModel.ToLoginPageAsync();
                    return;
                }

                // Example: after the second failure _tryCount is 2, so the message shows 4 retries
                // left, then the prompt returns after ErrorDuration.
                ErrorText($"手势密码错误，还有{MaxTryCount - _tryCount}次重试机会", VerifyPasswordText);
            }
            else
            {
                await AutoLoginAsync();
            }
        });

        public LocalAuth LocalAuth => _loginModel.LocalAuthentication;

        public bool AgreeTerms
        {
            get => _agreeTerms;
            set => SetProperty(ref _agreeTerms, value);
        }

        private async Task AutoLoginAsync()
        {
            if (!AgreeTerms)
            {
                Vibration.Vibrate();
                DialogService.Toast("请先同意《用户隐私政策》");
                return;
            }

            try
            {
                DialogService.ShowLoading("正在登录...");
                // The callback reports the current verification flag, which on this path always
                // reports success.
                await _loginModel.AutoLoginAsync(_ => Task.FromResult(!IsVerifyError));
            }
            catch (Exception exception)
            {
                DialogService.Toast("登录失败，请使用账号密码登录", ToastPosition.Top, (int)TimeSpan.FromSeconds(5).TotalSeconds);
                _loginModel.ToLoginPageAsync();
            }

            DialogService.HideLoading();
        }
    }
}
