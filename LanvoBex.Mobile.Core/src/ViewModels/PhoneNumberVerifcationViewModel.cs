/*
 * Backs a phone verification form. The send command starts a 60-second countdown and requests an
 * SMS code. The submit command checks input lengths before raising SubitButtonClicked for the page
 * to handle. SubitType decides whether a phone number is required in addition to the code. Setting
 * PhoneNum or VerificationCode raises a change for SubitCommand, so the binding reads a fresh
 * command and evaluates its CanExecute again.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels
{
    public class PhoneNumberVerifcationViewModel : ViewModelBase
    {
        public SubitType SubitType { get; set; }

        private bool _isSendButtonEnabled = true;
        public int CountDownSeconds
        {
            get => _countDownSeconds;
            private set => SetProperty(ref _countDownSeconds, value);
        }

        public string PhoneNum
        {
            get => _phoneNum;
            set
            {
                _phoneNum = value;
                RaisePropertyChanged(nameof(PhoneNum));
                RaisePropertyChanged(nameof(SubitCommand));
            }
        }

        public event EventHandler CountDownCompleted;
        public event EventHandler SubitButtonClicked;

        public string VerificationCode
        {
            get => _verificationCode;
            set
            {
                _verificationCode = value;
                RaisePropertyChanged(nameof(VerificationCode));
                RaisePropertyChanged(nameof(SubitCommand));
            }
        }

        public bool IsSendButtonEnabled
        {
            get => _isSendButtonEnabled;
            set => SetProperty(ref _isSendButtonEnabled, value);
        }

        private string _phoneNum;
        private string _verificationCode;
        private int _countDownSeconds = 60;
        private readonly IAccountService _accountService;


        public PhoneNumberVerifcationViewModel()
        {
            _accountService = this.GetService<IAccountService>();
        }

        /// <summary>
        /// Disables sending and starts the countdown before the SMS request. sendSMS is not
        /// awaited, so the countdown runs whether or not the number passes its checks.
        /// </summary>
        public ICommand SendVCodeCommand => new Command(() =>
        {
            IsSendButtonEnabled = false;
            StartCountdownAsync();
            sendSMS();
        });

        /// <summary>
        /// For CanExecute, Verification mode needs only a non-blank code; any other mode also needs
        /// a non-blank phone number.
        /// </summary>
        public ICommand SubitCommand => new GenericCommand()
        {
            CanExecuteCallback = arg => SubitType switch
            {
                SubitType.Verification => !string.IsNullOrWhiteSpace(VerificationCode),
                _ => !string.IsNullOrWhiteSpace(VerificationCode) && !string.IsNullOrWhiteSpace(PhoneNum)
            },
            ExecuteCallback = obj =>
            {
                // Only the length is tested: "12345" shows a toast and stops, while "123456"
                // passes.
                if (VerificationCode.Length != 6)
                {
                    DialogService.Toast(message: "验证码为6位数字", position: ToastPosition.Top);
                    return;
                }

                //只有手机号和验证码的情况下判断验证码和手机号的输入格式
                if (SubitType == SubitType.PhoneAndVerification)
                {
                    // In PhoneAndVerification mode the phone number must be exactly 11 characters.
                    if (PhoneNum.Length != 11)
                    {
                        DialogService.Toast(message: "手机号输入错误", position: ToastPosition.Top);
                        return;
                    }
                }

                SubitButtonClicked?.Invoke(this, EventArgs.Empty);
            }
        };

        /// <summary>
        /// Ticks once per second; each tick decrements CountDownSeconds and raises
        /// CountDownCompleted. Starting from 60, the timer fires 60 times and stops when it returns
        /// false at zero.
        /// </summary>
        public void StartCountdownAsync()
        {
            Device.StartTimer(TimeSpan.FromSeconds(1), () =>
            {
                CountDownSeconds--;
                CountDownCompleted?.Invoke(this, EventArgs.Empty);
                if (CountDownSeconds == 0)
                {
                    // Sets the field directly, so the next press counts from 60 again, but no
                    // change notification is raised for the reset value.
                    _countDownSeconds = 60;
                    IsSendButtonEnabled = true;
                    return false;
                }

                return CountDownSeconds > 0;
            });
        }

        /// <summary>
        /// Validates the number before showing the loading dialog, so the early returns leave no
        /// dialog open.
        /// </summary>
        private async Task sendSMS()
        {
            //没有电话时直接返回
            if (string.IsNullOrWhiteSpace(PhoneNum))
            {
                await DialogService.AlertAsync("手机号码不能为空", Resource.Dialog_Tip);
                return;
            }
            if (PhoneNum.Length != 11)
            {
                await DialogService.AlertAsync("手机号码为11位数字", Resource.Dialog_Tip);
                return;
            }
            DialogService.ShowLoading($"发送中..");
            // Send failures show an error toast, and the loading dialog still closes.
            try
            {
                var result = await _accountService.SendCaptchaAsync(PhoneNum);
                // A false result shows no toast; only an exception produces an error message.
                if (result)
                {
                    DialogService.Toast("发送成功", position: ToastPosition.Top);
                }

            }
            catch (Exception ex)
            {
                DialogService.Toast(GetMessageForHttpException(ex), position: ToastPosition.Top);
            }

            DialogService.HideLoading();
        }

    }
}
