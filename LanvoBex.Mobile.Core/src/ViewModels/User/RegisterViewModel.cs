/*
 * Drives a four-step registration wizard. Step 1 collects base info, step 2 checks an SMS code,
 * step 3 sets the password and step 4 is the finished state. NextStepCommand runs each step's
 * check through Execute and only moves Step forward when the check returns true. The cascading
 * pickers (region, distributor, department, post type, employee type) write into BaseInfoModel,
 * and each change clears the fields that depend on it. A locally drawn image captcha must be
 * matched before an SMS code can be requested, and the final request is built from all three
 * sub-models.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using FluentValidation.Results;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Data.Models.Customer.Employ;
using LanvoBex.Mobile.Data.Request.Account;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.User {
    public class RegisterViewModel : ViewModelBase {
        /// <summary>
        /// Keeps the picker popups keyed by the argument string passed to ShowChoosePageCommand, so
        /// most pickers are reused between openings.
        /// </summary>
        private readonly DataPickPageContainer _pickPageContainer = new DataPickPageContainer();
        private readonly IAccountService _accountService = DependencyService.Resolve<IAccountService>();
        private readonly IBaseDataService _baseDataService = DependencyService.Resolve<IBaseDataService>();
        private readonly Random _random = new Random();

        public RegisterBaseInfoViewModel BaseInfoModel { get; } = new RegisterBaseInfoViewModel();

        public RegisterCaptchaViewModel CaptchaModel { get; } = new RegisterCaptchaViewModel();

        public RegisterPasswordViewModel PasswordModel { get; } = new RegisterPasswordViewModel();

        #region Properties

        private int _step = 1;
        private string _imageCaptchaText;
        private ImageSource _imageCaptcha;
        /// <summary>
        /// Digits drawn into the current captcha image. The user's ImageCaptchaText is compared
        /// against this before an SMS is sent.
        /// </summary>
        private string _generatedImageCaptchaText;

        /// <summary>
        /// Steps run 1 to 4; NextStepCommand sets the forward moves and GobackCommand sets the
        /// backward ones.
        /// </summary>
        public int Step {
            get => _step;
            set {
                SetProperty(ref _step, value);
                // CurrentTabIndex is computed from Step, so it needs its own change notification
                // or a bound tab view would not follow the step.
                RaisePropertyChanged(nameof(CurrentTabIndex));
            }
        }

        /// <summary>
        /// Zero-based tab position, so Step 1 maps to tab 0 and Step 4 to tab 3.
        /// </summary>
        public int CurrentTabIndex => Step - 1;

        public string ImageCaptchaText {
            get => _imageCaptchaText;
            set => SetProperty(ref _imageCaptchaText, value);
        }

        public ImageSource ImageCaptcha {
            get => _imageCaptcha;
            set => SetProperty(ref _imageCaptcha, value);
        }

        /// <summary>
        /// A new Command is built on every read, as with the other command properties here.
        /// </summary>
        public override ICommand GobackCommand => new Command(() => {
            switch (Step) {
                // Step 4 is reached only after a successful submit, so going back from it leaves
                // the page instead of returning to the password step.
                case 1:
                case 4:
                    base.GobackCommand.Execute(null);
                    break;
                default:
                    Step--;
                    break;
            }
        });

        /// <summary>
        /// Accepts the gender as a numeric string or an int. A string such as "2" is parsed, a
        /// non-numeric string makes int.Parse throw, and any other argument keeps the current
        /// value.
        /// </summary>
        public ICommand ChangeGenderCommand => new Command((args) => {
            BaseInfoModel.Gender = args switch {
                string a => int.Parse(a),
                int i => i,
                _ => BaseInfoModel.Gender
            };
        });

        /// <summary>
        /// The argument is the target step, given either as a string or as a boxed int. Any other
        /// value does nothing, and the current Step is not checked first.
        /// </summary>
        public ICommand NextStepCommand => new Command<object>(args => {
            switch (args) {
                case ("2"):
                case (2):
                    Execute(async () => await CheckRegisterInputAsync(), () => {
                        Step = 2;
                        // If the phone number changed since the last visit to step 2, the captcha
                        // state is reset. This stops a code or countdown meant for the old number
                        // from carrying over.
                        if (CaptchaModel.Phone != BaseInfoModel.Phone) {
                            CaptchaModel.Phone = BaseInfoModel.Phone;
                            CaptchaModel.Captcha = string.Empty;
                            CaptchaModel.RemainSeconds = 0;
                            CaptchaModel.SendCaptchaEnabled = true;
                        }
                    });
                    break;
                case ("3"):
                case (3):
                    Execute(CheckVerificationCodeAsync, () => {
                        Step = 3;
                        // Both password fields are cleared on every entry to step 3, so nothing
                        // typed earlier stays there.
                        PasswordModel.Password = PasswordModel.ConfirmPassword = string.Empty;
                    });
                    break;
                case ("4"):
                case (4):
                    Execute(SubmitAsync, () => Step = 4);
                    break;
            }
        });

        public ICommand ShowChoosePageCommand => new AsyncCommand<string>(async (args) => {
            await Proxy.GuardAsync(async () => {
                // An unknown key gives null, and nothing is pushed.
                var page = args switch {
                    "Distributor" => GetDistributorPickPage(args),
                    "Department" => GetDepartmentPickPage(args),
                    "PostType" => GetPostTypePickPage(args),
                    "EmployeeType" => GetEmployeeTypePickPage(args),
                    "Region" => GetRegionPickPage(args),
                    _ => null
                };

                if (page != null)
                    await NavigationHelper.PushPopupAsync(page);
            }, (exception) => {
                DialogExtensions.Toast(DialogService, exception.GetPromptMessage());
                return Task.CompletedTask;
            });
        });

        public ICommand ShowPolicyCommand => new AsyncCommand(async () => {
            await NavigationHelper.PushPopupAsync(new PolicyPage());
        });

        #endregion

        public ICommand SendVerificationCodeCommand => new Command(SendVerificationCode);

        public ICommand RefreshCaptchaImageCommand => new Command(() => {
            // A new 5-digit code replaces the previous one, so any earlier image stops matching.
            // The typed text is cleared as well.
            _generatedImageCaptchaText = GenerateCaptcha(5);
            var bytes = CaptchaHelper.GetCaptcha(_generatedImageCaptchaText, 150, 60, 5, 2);
            ImageCaptcha = ImageSource.FromStream(() => new System.IO.MemoryStream(bytes));
            ImageCaptchaText = string.Empty;
        });



        /// <summary>
        /// Draws the first captcha image so that one exists before the user can ask for an SMS
        /// code.
        /// </summary>
        public RegisterViewModel() {
            RefreshCaptchaImageCommand.Execute(null);
        }

        /// <summary>
        /// Distributor choices depend on the region. Unlike the other pickers, any cached page
        /// under this key is removed before GetOrAdd.
        /// </summary>
        private DataPickPage GetDistributorPickPage(string args) {
            _pickPageContainer.TryRemove(args);
            return _pickPageContainer.GetOrAdd<DistributorPickPage>(args, () => {
                // Returns false with a toast when no region is chosen yet. The other pickers
                // follow the same pattern with their own prerequisite.
                if (BaseInfoModel.RegionId > 0) {
                    return true;
                } else {
                    DialogService.Toast("请先选择所在地区");
                    return false;
                }
            }, (page) => {
                page.SelectedId = BaseInfoModel.DistributorId;
                page.SetRegionId(BaseInfoModel.RegionId);
            }, async (result) => {
                // Re-picking the same distributor keeps everything. A different one sets company,
                // contract and food-business data, then clears department, post type and employee
                // type, because those were chosen under the old distributor.
                if (BaseInfoModel.DistributorId != result.Id) {
                    BaseInfoModel.CompanyId = Convert.ToInt64(result.Extends["CompanyId"]);
                    BaseInfoModel.DistributorContractId = result.Get<long>("DistributorContractId");
                    BaseInfoModel.HasFoodBusiness = result.Get<bool>("HasFoodBusiness");
                    BaseInfoModel.DistributorId = result.Id;
                    BaseInfoModel.DistributorName = result.Name;
                    BaseInfoModel.DepartmentId = 0;
                    BaseInfoModel.DepartmentType = null;
                    BaseInfoModel.DepartmentName = string.Empty;
                    BaseInfoModel.PostTypeCode = BaseInfoModel.EmployeeTypeCode = string.Empty;
                    BaseInfoModel.PostTypeName = BaseInfoModel.EmployeeTypeName = string.Empty;

                }


                await Task.CompletedTask;
            });
        }

        /// <summary>
        /// Department choices are scoped to the selected distributor through SetValue.
        /// </summary>
        private DataPickPage GetDepartmentPickPage(string args) {
            return _pickPageContainer.GetOrAdd<DepartmentPickPage>(args, () => {
                if (BaseInfoModel.DistributorId > 0) {
                    return true;
                } else {
                    DialogService.Toast("请先选择所属公司");
                    return false;
                }
            }, (page) => {
                page.SelectedId = BaseInfoModel.DepartmentId;
                page.SetValue(BaseInfoModel.DistributorId);
            }, async (result) => {
                // A new department clears post type and employee type, since the post-type filter
                // below depends on DepartmentType.
                if (BaseInfoModel.DepartmentId != result.Id) {
                    BaseInfoModel.DepartmentType = result.Get<int?>("Type");
                    BaseInfoModel.DepartmentId = result.Id;
                    BaseInfoModel.DepartmentName = result.Name;
                    BaseInfoModel.PostTypeCode = BaseInfoModel.EmployeeTypeCode = string.Empty;
                    BaseInfoModel.PostTypeName = BaseInfoModel.EmployeeTypeName = string.Empty;
                }

                await Task.CompletedTask;
            });
        }

        private DataPickPage GetPostTypePickPage(string args) {
            return _pickPageContainer.GetOrAdd<PostTypePickPage>(args, () => {
                if (BaseInfoModel.DepartmentId > 0) {
                    return true;
                } else {
                    DialogService.Toast("请先选择部门");
                    return false;
                }
            }, (page) => {
                page.SetSelectedCode(BaseInfoModel.PostTypeCode);
                // DepartmentType 4 offers post codes 1 to 6 and 8; any other department type,
                // including null, offers only code 7.
                if (BaseInfoModel.DepartmentType == 4) {
                    page.SetSpecifiedCodes("1", "2", "3", "4", "5", "6", "8");
                } else {
                    page.SetSpecifiedCodes("7");
                }
            }, async (result) => {
                // A changed post type clears the employee type, because the employee-type filter
                // is keyed on PostTypeCode.
                if (BaseInfoModel.PostTypeCode != result.Code) {
                    BaseInfoModel.PostTypeCode = result.Code;
                    BaseInfoModel.PostTypeName = result.Name;
                    BaseInfoModel.EmployeeTypeCode = string.Empty;
                    BaseInfoModel.EmployeeTypeName = string.Empty;
                }

                await Task.CompletedTask;
            });
        }
        private DataPickPage GetEmployeeTypePickPage(string args) {
            return _pickPageContainer.GetOrAdd<EmployeeTypePickPage>(args, () => {
                // For a distributor with food business, a post type must be chosen first.
                // Otherwise only a department is required.
                if (BaseInfoModel.HasFoodBusiness == true) {
                    if (string.IsNullOrEmpty(BaseInfoModel.PostTypeCode)) {
                        DialogService.Toast("请先选择岗位类型");
                        return false;
                    }
                } else if (BaseInfoModel.DepartmentId <= 0) {
                    DialogService.Toast("请先选择部门");
                    return false;
                }
                return true;
            }, (page) => {
                page.SetSelectedCode(BaseInfoModel.EmployeeTypeCode);
                // Post code 1 gets the base list of seven codes, codes 2 to 5 and 8 add "99", and
                // code 6 adds "99" and "12". For code 7 or an empty code, no filter is set here.
                switch (BaseInfoModel.PostTypeCode) {
                    case "1":
                        page.SetSpecifiedCodes("2", "35", "3", "4", "7", "31", "32");
                        break;
                    case "2":
                    case "3":
                    case "4":
                    case "5":
                    case "8":
                        page.SetSpecifiedCodes("2", "35", "3", "4", "7", "31", "32", "99");
                        break;
                    case "6":
                        page.SetSpecifiedCodes("2", "35", "3", "4", "7", "31", "32", "99", "12");
                        break;
                }
            }, async (result) => {
                if (BaseInfoModel.EmployeeTypeCode != result.Code) {
                    BaseInfoModel.EmployeeTypeCode = result.Code;
                    BaseInfoModel.EmployeeTypeName = result.Name;
                }

                await Task.CompletedTask;
            });
        }

        private DataPickPage GetRegionPickPage(string args) {
            // Region is the root of the cascade, so it has no prerequisite and always returns
            // true. It also supplies its own page factory.
            return _pickPageContainer.GetOrAdd<RegionPickPage>(args, () => new RegionPickPage(true, 3), () => true, (page) => {
                page.SelectedId = BaseInfoModel.RegionId;
                page.SetValue(BaseInfoModel.RegionPath, BaseInfoModel.RegionName);
            }, async (result) => {
                // A new region resets every field below it, including company, contract and the
                // food-business flag, because distributors are filtered by region.
                if (BaseInfoModel.RegionId != result.Id) {
                    BaseInfoModel.RegionId = result.Id;
                    BaseInfoModel.RegionName = result.Get<string>("FullName");
                    BaseInfoModel.RegionPath = result.Get<string>("FullPath");
                    BaseInfoModel.CompanyId = 0;
                    BaseInfoModel.DistributorContractId = 0;

                    BaseInfoModel.DistributorId = 0;
                    BaseInfoModel.DistributorName = string.Empty;
                    BaseInfoModel.HasFoodBusiness = false;
                    BaseInfoModel.DepartmentId = 0;
                    BaseInfoModel.DepartmentType = null;
                    BaseInfoModel.DepartmentName = string.Empty;
                    BaseInfoModel.PostTypeCode = BaseInfoModel.EmployeeTypeCode = string.Empty;
                    BaseInfoModel.PostTypeName = BaseInfoModel.EmployeeTypeName = string.Empty;
                }

                await Task.CompletedTask;
            });
        }

        /// <summary>
        /// Returns true only when the service returns an account with a positive Id. Password
        /// validation errors are thrown before the try, so they reach Execute and show there as a
        /// toast.
        /// </summary>
        private async Task<bool> SubmitAsync() {
            var errors = PasswordModel.Validate();
            if (errors.Any()) {
                throw new CaltaRo1Exception(string.Join(Environment.NewLine, errors));
            }
            IsBusy = true;
            var request = new RegisterRequest {
                UserName = BaseInfoModel.Phone.Trim(),
                Surname = BaseInfoModel.Name.Trim(),
                Name = BaseInfoModel.Name.Trim(),
                Email = BaseInfoModel.Email?.Trim(),
                Gender = BaseInfoModel.Gender,
                PhoneNumber = BaseInfoModel.Phone.Trim(),

                DistributorId = BaseInfoModel.DistributorId,
                DistributorContractId = BaseInfoModel.DistributorContractId,
                CompanyId = BaseInfoModel.CompanyId,
                DeptId = BaseInfoModel.DepartmentId,
                EmpType = BaseInfoModel.EmployeeTypeCode,
                PostType = BaseInfoModel.PostTypeCode,
                IdCard = BaseInfoModel.IdCardNumber?.Trim(),
                Password = PasswordModel.Password,
                CaptchaCode = CaptchaModel.Captcha,

                BelongType = 2,
                IsAdmin = false,
                LockoutEnabled = true,
                EmployeeId = BaseInfoModel.EmployeeId
            };
            // An empty post type is sent as "0", for example when a distributor without food
            // business skipped the post-type picker.
            if (string.IsNullOrEmpty(request.PostType)) {
                request.PostType = "0";
            }

            DialogService.ShowLoading("正在提交...");
            try {
                var accountInfo = await _accountService.RegisterAsync(request);
                DialogService.HideLoading();

                if (accountInfo.Id > 0) {
                    return true;
                }

                // This throw is caught by the general catch below, so a non-positive Id ends with
                // the generic alert and false, not with an exception out of this method.
                throw new CaltaRo1Exception("注册失败，请重试！");
            } catch (RequestFailedException exception) {
                DialogService.HideLoading();

                // Field-level validation errors from the server are joined one per line. Other
                // request failures show a single message with the prompt text.
                if (exception.Error.ValidationErrors != null && exception.Error.ValidationErrors.Any()) {
                    var messAges = exception.Error.ValidationErrors.Select(t => t.Message);
                    await DialogService.AlertAsync(string.Join(Environment.NewLine, messAges));
                } else {
                    await DialogService.AlertAsync($"注册失败{Environment.NewLine}：{exception.GetPromptMessage()}{Environment.NewLine}请重试！");
                }
                exception.Track();
                return false;
            } catch (Exception exception) {
                DialogService.HideLoading();
                await DialogService.AlertAsync("注册失败，请重试！");
                exception.Track();
                return false;
            } finally {
                // Runs on every path, so IsBusy is reset even when an alert was awaited in a
                // catch.
                DialogService.HideLoading();
                IsBusy = false;
            }
        }

        /// <summary>
        /// Runs as async void from the command, so every failure is handled here and never
        /// rethrown. The checks run in order: sending enabled, phone present, phone format, image
        /// captcha.
        /// </summary>
        private async void SendVerificationCode() {
            if (!CaptchaModel.SendCaptchaEnabled) {
                return;
            }
            if (string.IsNullOrEmpty(CaptchaModel.Phone)) {
                await DialogService.AlertAsync("手机号码不能为空！");
                return;
            }
            // The phone must be exactly 11 digits starting with 1. Ten digits, or a leading 2, is
            // rejected.
            if (!System.Text.RegularExpressions.Regex.IsMatch(CaptchaModel.Phone, "^1(\\d{10})$")) {
                await DialogService.AlertAsync("手机号码无效");
                return;
            }
            // The trimmed input must equal the generated digits exactly. An empty generated code
            // always fails.
            if (string.IsNullOrEmpty(_generatedImageCaptchaText) || ImageCaptchaText?.Trim() != _generatedImageCaptchaText) {
                await DialogService.AlertAsync("图形验证码错误");
                return;
            }
            // Sending is disabled before the await, so repeated taps during the request return at
            // the first check.
            CaptchaModel.SendCaptchaEnabled = false;
            try {
                var result = await _accountService.SendCaptchaAsync(CaptchaModel.Phone);
                if (result) {
                    DialogExtensions.Toast(DialogService, "验证码发送成功，请注意查收。");
                    Device.BeginInvokeOnMainThread(() => {
                        CaptchaModel.RemainSeconds = 60;
                        // Ticks once a second from 60. After the 60th tick RemainSeconds reaches
                        // 0, sending is enabled again and returning false stops the timer.
                        Device.StartTimer(TimeSpan.FromSeconds(1), () => {
                            CaptchaModel.RemainSeconds--;
                            if (CaptchaModel.RemainSeconds < 1) {
                                CaptchaModel.SendCaptchaEnabled = true;
                            }
                            return CaptchaModel.RemainSeconds > 0;
                        });
                    });
                } else {
                    DialogExtensions.Toast(DialogService, "验证码发送失败，请重试。");
                    // A false result or an exception re-enables sending at once, with no
                    // countdown.
                    CaptchaModel.SendCaptchaEnabled = true;
                }
            } catch (Exception exception) {
                DialogExtensions.Toast(DialogService, "验证码发送失败，请重试。");
                CaptchaModel.SendCaptchaEnabled = true;
                exception.Track();
            }
        }

        /// <summary>
        /// Local validation errors are thrown as CaltaRo1Exception for Execute to toast. Only an
        /// exception from the service call stops the move to step 3.
        /// </summary>
        private async Task<bool> CheckVerificationCodeAsync() {
            var errors = CaptchaModel.Validate();
            if (errors.Any()) {
                throw new CaltaRo1Exception(string.Join(Environment.NewLine, errors));
            }
            await _accountService.CheckVerificationCodeAsync(BaseInfoModel.Phone, CaptchaModel.Captcha);
            return true;
        }

        /// <summary>
        /// Concatenates length random digits, so length 5 can give a code such as "30718".
        /// </summary>
        private string GenerateCaptcha(int length) {
            var code = string.Empty;
            for (var i = 0; i < length; i++) {
                code += _random.Next(0, 9);
            }
            return code;
        }

        /// <summary>
        /// Runs as async void, so nothing awaits it. nextAction runs only when action returns true;
        /// a false result leaves Step unchanged without any message from here.
        /// </summary>
        private async void Execute(Func<Task<bool>> action, Action nextAction = null) {
            try {
                IsBusy = true;
                if (await action()) {
                    nextAction?.Invoke();
                }
            } catch (RequestFailedException exception) {
                // Request failures are shown in an alert with details. CaltaRo1Exception gives a
                // short toast. Anything else is tracked and gets a generic toast.
                await DialogService.AlertAsync(exception.GetDetailMessage());
            } catch (CaltaRo1Exception exception) {
                DialogExtensions.Toast(DialogService, exception.GetPromptMessage());
            } catch (Exception exception) {
                exception.Track();
                DialogExtensions.Toast(DialogService, Resource.Common_Message_ApplicationError);
            } finally {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Returns false after alerting validation errors, so the wizard stays on step 1.
        /// </summary>
        private async Task<bool> CheckRegisterInputAsync() {
            var errors = BaseInfoModel.Validate();
            if (errors.Any()) {
                var message = string.Join(Environment.NewLine, errors);
                await DialogService.AlertAsync(message, "校验错误");
                return false;
            }
            // Cleared before each lookup, so an employee linked for an earlier phone or company is
            // not sent with the request.
            BaseInfoModel.EmployeeId = default;
            var employeeInfo = await _baseDataService.FindDistributorEmployeesAsync(BaseInfoModel.CompanyId, BaseInfoModel.Phone);
            if (employeeInfo?.Count > 0) {
                // When the phone already belongs to an employee of the company, confirming links
                // the registration to the first match and continues. Declining returns false and
                // stays on step 1.
                var result = await NavigationHelper.ShowConfirmAsync(string.Empty, "当前手机号已存在关联职员，不可重复注册，是否使用该职员注册账号？", false);
                if (result) {
                    BaseInfoModel.EmployeeId = employeeInfo[0].Id;
                }
                return result;
            }

            return true;
        }

    }
}
