/*
 * Base page for biometric login. When the page is created, it checks whether biometrics can be
 * used. OnCheckState turns the platform's support state into an error text, and the page then
 * either calls OnCheckCompleted or shows the text and leaves. Subclasses call AuthenticateAsync to
 * show the system prompt. Its callback sorts each result into success, a retryable error or a
 * terminating error, and OnResultWithError routes these to the three abstract handlers.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.LocalAuthentication;
using LanvoBex.Mobile.Core.Platform;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Security
{
    public abstract class BaseBiometricPage : BaseFastLoginPage
    {
        protected IBiometricAuth _biometricAuth;

        public BaseBiometricPage() : base()
        {
            _biometricAuth = A1Platform.BiometricAuth;
            // The check is scheduled on the main thread instead of running inside the constructor,
            // so the virtual hooks it calls are not invoked mid-construction.
            Device.BeginInvokeOnMainThread(CheckBiometricSupported);
        }

        private void CheckBiometricSupported()
        {
            var state = _biometricAuth.IsSupport;
            var errorMessage = OnCheckState(state);
            // A null or empty message from OnCheckState means biometrics are usable; any other
            // text is treated as a failure and passed to OnCheckError.
            if (string.IsNullOrEmpty(errorMessage))
            {
                // check succeed
                OnCheckCompleted();
            }
            else
            {
                // check error
                Device.BeginInvokeOnMainThread(() => OnCheckError(errorMessage));
            }
        }

        /// <summary>
        /// 检测生物认证通过
        /// </summary>
        protected virtual void OnCheckCompleted()
        {
        }

        /// <summary>
        /// 检查生物认证状态
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        protected virtual string OnCheckState(BiometricState state)
        {
            // Normal yields null, which CheckBiometricSupported reads as success; every other
            // state builds a message from the display name of the device's biometric type.
            if (state == BiometricState.Normal) return null;

            var name = _biometricAuth.Type.GetTypeName();
            string message;
            switch (state)
            {
                case BiometricState.Lockout:
                    message = $"{name}功能已被锁定，无法使用";
                    break;

                case BiometricState.HardwareError:
                    message = $"{name}功能硬件异常";
                    break;

                case BiometricState.NoEnrolled:
                    message = $"没有录入任何{name}身份信息";
                    break;

                default:
                    message = $"{name}功能异常，无法使用";
                    break;
            }
            return message;
        }

        /// <summary>
        /// 检查生物认证错误
        /// </summary>
        /// <returns></returns>
        protected virtual Task OnCheckError(string message)
        {
            // The default handling shows the message and then navigates back, so the page is left
            // whenever biometrics cannot be used; an override that should keep the page must not
            // pop it.
            DialogService.Toast(message);

            // 返回上一页
            return NavigationHelper.PopPageAsync();
        }

        /// <summary>
        /// 开始生物认证
        /// </summary>
        protected async Task AuthenticateAsync()
        {
            string typeText;
            try
            {
                typeText = _biometricAuth.Type.GetFeatureName();
                // The result arrives through the callback rather than through this call's return,
                // so this method may return before the user has responded.
                _biometricAuth.AuthenticateAsync($"请进行{typeText}认证", "取消", null, authResult =>
                {
                    if (authResult.IsSuccess)
                    {
                        AuthenticateSucceed();
                        return;
                    }
                    string message;
                    // Only the lockout, app-cancelled, not-enrolled and other-error cases set
                    // isTerminated; the remaining cases let the user try again.
                    bool isTerminated = false;
                    switch (authResult.ErrorCode)
                    {
                        case AuthErrorCode.ErrorLockout:    // 密码错误次数过多，被锁定
                            message = $"错误次数过多，已被锁定";
                            isTerminated = true;
                            break;

                        case AuthErrorCode.ErrorAppCanceled:    // APP退到后台，会先导致对话框取消
                            // No message here, so the flow ends silently and only
                            // AuthenticateTerminated runs.
                            message = null;
                            isTerminated = true;
                            break;

                        case AuthErrorCode.ErrorAuthFailed:     // 未能识别
                            message = $"未能识别{typeText},请重试";
                            break;

                        case AuthErrorCode.ErrorNoEnrolled:     // 没有录入生物信息
                            message = $"没有录入{typeText}信息";
                            isTerminated = true;
                            break;

                        case AuthErrorCode.ErrorSystemCanceled:    // 系统取消
                            // Cancel-like results with a null message and no termination make
                            // OnResultWithError do nothing, which leaves the page waiting for
                            // another attempt.
                            message = null;
                            break;

                        case AuthErrorCode.ErrorUserFallback:   // 点击使用密码
                            message = null;
                            break;

                        case AuthErrorCode.ErrorUserPressCancelButton:  // 点击取消
                            message = null;
                            break;

                        case AuthErrorCode.ErrorOther:      // 其它错误
                            message = "验证异常";
                            isTerminated = true;
                            break;

                        default:
                            message = null;
                            break;
                    }
                    OnResultWithError(isTerminated, message);

                });
            }
            catch (Exception)
            {
                // Any exception thrown while starting the prompt is handled as a terminating error
                // with a generic message.
                OnResultWithError(true, "验证异常！");
            }
        }

        /// <summary>
        /// A terminating message is toasted here before AuthenticateTerminated runs, while a
        /// non-terminating message goes only to AuthenticateError. For example, ErrorAuthFailed
        /// gives isTerminated false with a retry text, so only AuthenticateError runs.
        /// </summary>
        private void OnResultWithError(bool isTerminated, string message)
        {
            // 1. 显示提示信息
            if (!string.IsNullOrEmpty(message))
            {
                if (isTerminated)
                {
                    DialogService.Toast(message);
                }
                else
                {
                    AuthenticateError(message);     // 回调到子类
                }
            }

            // 2. 终止验证
            if (isTerminated)
            {
                // This runs even when message is null, as for ErrorAppCanceled.
                AuthenticateTerminated();           // 回调到子类
            }
        }

        /// <summary>
        /// 处理生物认证成功
        /// </summary>
        protected abstract Task AuthenticateSucceed();

        /// <summary>
        /// 处理生物认证失败终止
        /// 注：本方法不会再重复弹出提示！
        /// </summary>
        protected abstract Task AuthenticateTerminated();

        /// <summary>
        /// 处理生物认证失败
        /// </summary>
        protected abstract Task AuthenticateError(string message);
    }
}
