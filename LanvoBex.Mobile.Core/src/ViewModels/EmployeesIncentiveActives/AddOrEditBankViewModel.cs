/*
 * Drives a two-step mobile flow for binding a bank card to an employee incentive contract. Step 1
 * gathers identity, bank, phone and photo data, and Step 2 shows the contract text for signing.
 * GetDetailInfo pre-fills the fields from the shared EmployeesIncentiveContractService. Photos
 * taken with TakePhotoCommand are run through OCR to fill in name, ID, address or bank.
 * SaveBankCardInfo validates the fields, uploads any local photos, submits the record and then
 * either returns to root or loads the contract and moves to Step 2. SiginProctol signs the
 * contract and decides how to leave the navigation stack.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.EmployeesIncentiveActives;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.EmployeesIncentiveActives;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Interfaces;
using Microsoft.IdentityModel.Tokens;
using Plugin.Media.Abstractions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.ViewModels.EmployeesIncentiveActives
{
    /// <summary>
    /// View model behind the bank binding page. Step, the photo markers and the bank and branch
    /// fields are shared by the commands, the two bank pickers and the OCR callback, which all
    /// overwrite each other's values.
    /// </summary>
    public class AddOrEditBankViewModel : ViewModelBase
    {
        /// <summary>
        /// Selects the visible stage: 1 is the information form, 2 is the contract. It is set by
        /// the constructor from the bind status and moved to 2 after a successful save.
        /// </summary>
        public int Step
        {
            get => _step;
            set => SetProperty(ref _step, value);
        }

        private int _step = 1;

        /// <summary>
        /// 持卡人
        /// </summary>
        public string Name
        {
            get => _name;
            // Each change of name recomputes the submit button label. It reads "保存" only when
            // editing is allowed and the name still matches the stored contract name. Otherwise it
            // reads "下一步", because a new name leads on to re-signing.
            set
            {
                SetProperty(ref _name, value);
                SubitButtonTitle = !isChangName() && isAllowEdit ? "保存" : "下一步";
            }
        }

        public string SubitButtonTitle
        {
            get => _subitButtonTitle;
            set => SetProperty(ref _subitButtonTitle, value);
        }

        /// <summary>
        /// 身份信息
        /// </summary>
        public string IdCardNo
        {
            get => _idCardNo;
            set => SetProperty(ref _idCardNo, value);
        }

        /// <summary>
        /// 银行卡号
        /// </summary>
        public string BankCardNo
        {
            get => _bankCardNo;
            set => SetProperty(ref _bankCardNo, value);
        }

        /// <summary>
        /// 开户行
        /// </summary>
        public string BankName
        {
            get => _bankName;
            set => SetProperty(ref _bankName, value);
        }

        /// <summary>
        /// Set only by the bank picker callback; it is not bound for change notification.
        /// </summary>
        public string BankCode { get; set; }

        /// <summary>
        /// 联行号
        /// </summary>
        public string BankTMSCode
        {
            get => _bankTMSCode;
            set => SetProperty(ref _bankTMSCode, value);
        }


        /// <summary>
        /// Branch name typed or picked by the user; SearchCommand uses it as the search text for
        /// the branch lookup.
        /// </summary>
        public string BankBranch
        {
            get => _bankBranch;
            set => SetProperty(ref _bankBranch, value);
        }

        /// <summary>
        /// 支行联行号
        /// </summary>
        public string BankCnapsCode
        {
            get => _bankCnapsCode;
            set => SetProperty(ref _bankCnapsCode, value);
        }

        /// <summary>
        /// 联系地址
        /// </summary>
        public string Address
        {
            get => _address;
            set => SetProperty(ref _address, value);
        }

        /// <summary>
        /// 证件图片
        /// </summary>
        public string SfzZmPhotoUrl
        {
            get => _sfzZmPhotoUrl;
            set => SetProperty(ref _sfzZmPhotoUrl, value);
        }
        /// <summary>
        /// Upload state for each photo slot. A model holds the path or URL, the key and
        /// IsRemotePath, where true means it is already on the server and its key can be reused.
        /// The matching *PhotoUrl property is what the page shows and what the filled-in checks
        /// read.
        /// </summary>
        public EmployeeIncentiveContractPhotoDto SfzZmModel { get; set; }
        public EmployeeIncentiveContractPhotoDto SfzFmModel { get; set; }

        public string SfzFmPhotoUrl
        {
            get => _sfzFmPhotoUrl;
            set => SetProperty(ref _sfzFmPhotoUrl, value);
        }

        public EmployeeIncentiveContractPhotoDto BankCardZmModel { get; set; }
        public string BankCardZmPhotoUrl
        {
            get => _bankCardZmPhotoUrl;
            set => SetProperty(ref _bankCardZmPhotoUrl, value);
        }
        /// <summary>
        /// 倒计时秒数
        /// </summary>
        public int CountDownSeconds
        {
            get => _countDownSeconds;
            private set => SetProperty(ref _countDownSeconds, value);
        }

        public string PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value);
        }

        public string VerificationCode
        {
            get => _verificationCode;
            set => SetProperty(ref _verificationCode, value);
        }

        public bool IsSendButtonEnabled
        {
            get => _isSendButtonEnabled;
            set => SetProperty(ref _isSendButtonEnabled, value);
        }

        public string SendButtonTitle
        {
            get => _sendButtonTitle;
            set => SetProperty(ref _sendButtonTitle, value);
        }

        /// <summary>
        /// Bindable flag that defaults to true; nothing in this class changes it.
        /// </summary>
        public bool IsSaveEnabled
        {
            get => _isSaveEnabled;
            set => SetProperty(ref _isSaveEnabled, value);
        }

        /// <summary>
        /// Defaults to now and one year from now; GetDetailInfo replaces both with the contract's
        /// signed and expiry dates.
        /// </summary>
        public DateTime? SiginTime { get; set; } = DateTime.Now;

        public DateTime? ExpirationTime { get; set; } = DateTime.Now.AddYears(1);

        public BindBankPhotoViewModel BankPhotoViewModel { get; set; }
        public BindBankStatus BankStatus { get; set; }

        /// <summary>
        /// When true the page edits existing data. Together with an unchanged name it lets a save
        /// return straight to root instead of going on to signing.
        /// </summary>
        public bool isAllowEdit { get; set; }
        public Action RefreshAction { get; set; }
        /// <summary>
        /// Called after contract HTML arrives in GetContractContent. It is invoked without a null
        /// check, so the owner must assign it before any contract load runs.
        /// </summary>
        public Action GetContractAction { get; set; }
        /// <summary>
        /// Branch picker page, created on first use by SelectedSubBankdCommand and reused
        /// afterwards, so it keeps its state between openings.
        /// </summary>
        public BaseSingleSelectPage selecteBranchBankPage { get; set; }

        // 签约成功后调用的方法
        public Func<Task<bool>> SignSuccessFunc { get; set; }

        /// <summary>
        /// Shared contract service singleton. It holds the stored contract (IncentiveContractDto)
        /// and the global BindBankStatus that this view model reads and updates.
        /// </summary>
        public EmployeesIncentiveContractService IncentiveService = EmployeesIncentiveContractService.Instance;

        public AddOrEditBankViewModel(BindBankStatus bankStatus)
        {
            // Photo sub-view-model tied to this view model's lifetime subject, limited to two
            // selected photos.
            BankPhotoViewModel = new BindBankPhotoViewModel(_lifeSubject) { MAX_SELECT_PHOTO = 2 };
            _accountService = GetService<IAccountService>();
            _baseDataService = GetService<IBaseDataService>();
            fileService = GetService<IFileService>();
            // Each model starts with an empty-state marker as PhotoUrl and IsRemotePath false. The
            // default getters and CheckFilled look at the *PhotoUrl properties, not at these
            // models.
            SfzZmModel = new EmployeeIncentiveContractPhotoDto()
            {
                PhotoUrl = _sfzFmPhotoUrl
            };
            SfzFmModel = new EmployeeIncentiveContractPhotoDto()
            {
                PhotoUrl = _sfzFmPhotoUrl
            };
            BankCardZmModel = new EmployeeIncentiveContractPhotoDto()
            {
                PhotoUrl = _bankCardZmPhotoUrl
            };
            // Bank picker. Choosing a bank clears the branch, both codes and the branch count,
            // because any branch chosen before belonged to the previous bank.
            _selecteBankCardViewModel = new SelecteBankCardViewModel(BankCode)
            {
                SelectCallback = result =>
                {
                    BankName = result.Name;
                    BankCode = result.Code;
                    BankBranch = "";
                    BankTMSCode = "";
                    BankCnapsCode = "";
                    SubBanksCount = 0;
                }
            };

            // Branch picker, built with the bank name and code as they stand at this point, before
            // any data is loaded. SelectedSubBankdCommand and GetDetailInfo set the bank name
            // again before use.
            SubBankCardViewModel = new SelecteSubBankCardViewModel(BankName, BankTMSCode)
            {
                SelectCallback = result =>
                {
                    BankBranch = result.Branch;
                    BankTMSCode = result.TmsCode;
                    BankCnapsCode = result.CnapsCode;
                }
            };
            // Runs after every branch list request. Only a request started by SearchCommand (flag
            // set) auto-fills from the first match, or clears the codes when nothing matches.
            // Resetting the flag keeps later refreshes from the picker or GetDetailInfo from
            // overwriting a user's choice.
            SubBankCardViewModel.reqSuccessAction = () =>
            {
                if (_isBranchBankInput)
                {
                    if (SubBankCardViewModel.Banks.Count > 0)
                    {
                        var banks = SubBankCardViewModel.Banks[0];
                        BankBranch = banks.Branch;
                        BankTMSCode = banks.TmsCode;
                        BankCnapsCode = banks.CnapsCode;
                    }
                    else
                    {
                        BankTMSCode = "";
                        BankCnapsCode = "";
                    }
                    _isBranchBankInput = false;
                }
            };
            // Statuses that still need the form (starting, agreement expired, success, fill info)
            // open on Step 1; every other status opens directly on the contract step.
            Step = bankStatus switch
            {
                BindBankStatus.StartingBindBankCard or BindBankStatus.AgreementOverDate or BindBankStatus.Sucess or BindBankStatus.FillBankInfo => 1,
                _ => 2
            };
        }

        /// <summary>
        /// Checks only that the number is present and 11 characters long; digits are not enforced
        /// here. The countdown starts before the request is sent, and sendSMS is not awaited, so
        /// the button stays disabled for the full 60 seconds even if sending fails.
        /// </summary>
        public ICommand SendSMSCommand => new Command(() =>
        {
            if (string.IsNullOrWhiteSpace(PhoneNumber))
            {
                IsSendButtonEnabled = true;
                DialogService.AlertAsync("手机号码不能为空", Resource.Dialog_Tip);
                return;
            }
            if (PhoneNumber.Length != 11)
            {
                IsSendButtonEnabled = true;
                DialogService.AlertAsync("手机号码为11位数字", Resource.Dialog_Tip);
                return;
            }
            IsSendButtonEnabled = false;
            StartCountdownAsync();
            sendSMS();
        });

        public ICommand QueryLhhCommand => new Command(async () =>
        {
            // Opens an external web page with a toolbar where the user can look up bank routing
            // codes.
            await NavigationHelper.PushPageAsync<WebContentPage>(new WebContentPage(new UrlWebViewSource() { Url = "https://www.cwjyz.com.cn/bank/index.html" }, config: new Views.Config() { ShowToolbar = true }));
        });

        public ICommand SaveCommand => new Command(async () =>
        {
            await SaveBankCardInfo();
        });

        /// <summary>
        /// Opens the branch picker for the chosen bank. The bank name is pushed into the picker
        /// first, and SubBanksCount takes the picker's current list size before the popup appears.
        /// </summary>
        public ICommand SelectedSubBankdCommand => new Command(async () =>
        {
            if (string.IsNullOrWhiteSpace(BankName))
            {
                DialogService.Toast("请选择开户行");
                return;
            }
            SubBankCardViewModel.BankName = BankName;
            SubBanksCount = SubBankCardViewModel.Banks.Count;
            if (selecteBranchBankPage == null)
            {
                selecteBranchBankPage = new BaseSingleSelectPage(SubBankCardViewModel) { };
            }
            await NavigationHelper.PushPopupAsync(selecteBranchBankPage);

        });

        public ICommand DepositBankCommand => new Command(async () =>
        {
            await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(_selecteBankCardViewModel));
        });

        /// <summary>
        /// Declines signing: refreshes the caller and returns to the root page.
        /// </summary>
        public ICommand NotSiginProctolCommand => new Command(async () =>
        {
            RefreshAction?.Invoke();
            await NavigationHelper.PopToRootAsync();
        });

        public ICommand SiginProctolCommand => new Command(async () =>
        {
            await SiginProctol();
        });

        /// <summary>
        /// Signs the contract and then picks one of three exits. If SignSuccessFunc reports
        /// success, pages down to root are removed only when the top page is not AddOrEditBankPage.
        /// Otherwise an edit with a changed name pops to root. Any other case marks the status
        /// SignAgreementComplete and shows the completion alert. A false result from the sign call
        /// does nothing beyond hiding the loading indicator.
        /// </summary>
        private async Task SiginProctol()
        {
            DialogService.ShowLoading("签署中..");
            try
            {
                if (await _baseDataService.SignIncentiveProtcolAsync())
                {
                    var success = SignSuccessFunc != null && await SignSuccessFunc.Invoke();
                    if (success)
                    {
                        //如果是进来补充签署的 要特殊处理退出
                        var pages = NavigationHelper.GetNavigation(false).NavigationStack;
                        // Top of the navigation stack, used to tell whether this flow was entered
                        // from another page for supplementary signing.
                        var page = pages[pages.Count - 1];
                        if (page.GetType() != typeof(AddOrEditBankPage))
                        {
                            NavigationHelper.RemovePageToRoot();
                        }
                        return;
                    }
                    if (isAllowEdit && isChangName())
                    {
                        await NavigationHelper.PopToRootAsync();
                        return;
                    }
                    BankStatus = BindBankStatus.SignAgreementComplete;
                    await new BindBankCardMeassageAlertView(BankStatus)
                    {
                        ParticipateMotivationCenterAction = () =>
                        {
                            NavigationHelper.RemovePageToRoot();
                        }
                    }.ShowAsync();
                }
            }
            catch (Exception ex)
            {
                DialogService.Toast(GetMessageForHttpException(ex), ToastPosition.Bottom);
            }
            finally
            {
                DialogService.HideLoading();
            }
        }

        /// <summary>
        /// Tag "0" is the ID front, "1" the ID back and "2" the bank card front. Each slot goes
        /// back to its default marker image, which the *NotNull checks treat as empty, so
        /// CheckFilled will require a new upload.
        /// </summary>
        public ICommand DeleteCommand => new Command<string>((tag) =>
        {
            switch (tag)
            {
                case "0":
                    SfzZmPhotoUrl = "icon_bincard_sfzrx";
                    SfzZmModel.IsRemotePath = false;
                    SfzZmModel.PhotoUrl = "";
                    break;
                case "1":
                    SfzFmPhotoUrl = "icon_bincard_sfzghm";
                    SfzFmModel.IsRemotePath = false;
                    SfzFmModel.PhotoUrl = "";
                    break;
                case "2":
                    BankCardZmPhotoUrl = "BankCard_default";
                    BankCardZmModel.IsRemotePath = false;
                    BankCardZmModel.PhotoUrl = "";
                    break;
            }
        });

        /// <summary>
        /// Lets the user pick camera (index 0) or gallery (index 1). A dismissed sheet returns -1
        /// and stops here. Each source checks its own permission first, and a null file from a
        /// cancelled capture or pick also stops. The chosen local path is stored with IsRemotePath
        /// false, so the save step uploads it.
        /// </summary>
        public ICommand TakePhotoCommand => new Command<string>(async (tag) =>
        {
            var selectList = new List<string>()
            {
                Resource.Select_From_Camera,
                Resource.Select_From_Gallery
            };
            var position = await PhotoSelection(selectList);
            if (position < 0)
            {
                return;
            }
            MediaFile file = null;
            if (position == 0)
            {
                var permissionResult = await PermissionHelper.CheckCameraPermission(true);
                if (!permissionResult)
                {
                    DialogService.Toast("请您开启相机权限", ToastPosition.Bottom);
                    return;
                }
                file = await MediaPicker.CapturePhotoAsync(new StoreCameraMediaOptions
                {
                    SaveToAlbum = false,
                    Directory = "temp",
                    CompressionQuality = 50,
                    PhotoSize = PhotoSize.Large,
                    RotateImage = true,
                    SaveMetaData = false
                });
            }
            else
            {
                var permissionResult = await PermissionHelper.CheckStoragePermission(true);
                if (!permissionResult)
                {
                    DialogService.Toast("请开启多媒体访问权限", ToastPosition.Bottom);
                    return;
                }
                file = await MediaPicker.PickPhotoAsync(new PickMediaOptions
                {
                    CompressionQuality = 50,
                    PhotoSize = PhotoSize.Large,
                    RotateImage = true,
                    SaveMetaData = false
                });
            }
            if (file == null)
            {
                return;
            }
            // OCR runs only for the ID front and the bank card, not for the ID back. GetImagesOcr
            // is async void, so it runs in the background and may overwrite fields the user edits
            // meanwhile.
            if (tag == "0")
            {
                SfzZmPhotoUrl = file.Path;
                SfzZmModel.IsRemotePath = false;
                SfzZmModel.PhotoUrl = file.Path;
                GetImagesOcr("idcard", SfzZmModel.PhotoUrl);
            }
            if (tag == "1")
            {
                SfzFmPhotoUrl = file.Path;
                SfzFmModel.IsRemotePath = false;
                SfzFmModel.PhotoUrl = file.Path;
            }
            if (tag == "2")
            {
                BankCardZmPhotoUrl = file.Path;
                BankCardZmModel.IsRemotePath = false;
                BankCardZmModel.PhotoUrl = file.Path;
                GetImagesOcr("bankcard", BankCardZmModel.PhotoUrl);
            }
        });

        /// <summary>
        /// Refreshes the calling page before the base back navigation runs.
        /// </summary>
        public override ICommand BackCommand => new Command(async () =>
        {
            RefreshAction?.Invoke();
            base.BackCommand.Execute(null);
        });

        /// <summary>
        /// Starts a branch lookup from the typed branch text. The old codes are cleared first, and
        /// the flag tells reqSuccessAction to fill them from the first result when the refresh
        /// completes.
        /// </summary>
        public ICommand SearchCommand => new Command(async () =>
        {
            BankTMSCode = "";
            BankCnapsCode = "";
            _isBranchBankInput = true;
            SubBankCardViewModel.SearchText = BankBranch;
            await SubBankCardViewModel.Refersh();
        });

        /// <summary>
        /// Loads the stored contract into the form. When editing is allowed, the label is then
        /// forced to "保存", overriding the value the Name setter computed while loading.
        /// </summary>
        public async Task initData()
        {
            await GetDetailInfo();
            if (isAllowEdit)
            {
                SubitButtonTitle = "保存";
            }
        }

        /// <summary>
        /// Turns the bottom sheet's callbacks into an awaitable index. A selection gives its
        /// position and a dismissal gives -1. TrySetResult keeps only the first callback that
        /// fires, so a later dismissal cannot replace a choice already made.
        /// </summary>
        private async Task<int> PhotoSelection(List<string> selectList)
        {
            var title = Resource.Select_Photo_Title;
            var comp = new TaskCompletionSource<int>();
            await NavigationHelper.PushPopupAsync(new Views.Common.CommonBottomSheetPage(title, selectList, position =>
            {
                if (comp.Task.Status != TaskStatus.Canceled && comp.Task.Status != TaskStatus.Faulted)
                {
                    comp.TrySetResult(position);
                }
            }, () =>
            {
                if (comp.Task.Status != TaskStatus.Canceled && comp.Task.Status != TaskStatus.Faulted)
                {
                    comp.TrySetResult(-1);
                }
            }));
            return await comp.Task;
        }

        /// <summary>
        /// 开始倒计时
        /// </summary>
        public void StartCountdownAsync()//启动定时器
        {
            // Ticks once a second. Example: from 60, the first tick shows "59" and the 60th tick
            // reaches 0. At 0 the backing field goes straight back to 60 without a change
            // notification, the title and button are restored, and returning false stops the
            // timer.
            Device.StartTimer(TimeSpan.FromSeconds(1), () =>
            {
                CountDownSeconds--;

                if (CountDownSeconds == 0)//停止定时器
                {
                    _countDownSeconds = 60;
                    SendButtonTitle = "发送验证码";
                    IsSendButtonEnabled = true;
                    return false;
                }
                SendButtonTitle = Convert.ToString(CountDownSeconds);
                return CountDownSeconds > 0;
            });
        }

        /// <summary>
        /// Requests an SMS captcha. The success toast appears only on a true result, and errors are
        /// shown as toasts. The loading indicator is hidden after either outcome.
        /// </summary>
        private async Task sendSMS()
        {
            DialogService.ShowLoading("发送中..");
            try
            {
                var result = await _accountService.SendCaptchaAsync(PhoneNumber);
                if (result)
                {
                    DialogService.Toast("发送成功", ToastPosition.Bottom);
                }
            }
            catch (Exception ex)
            {
                DialogService.Toast(GetMessageForHttpException(ex), ToastPosition.Bottom);
            }
            DialogService.HideLoading();
        }

        /// <summary>
        /// 保存信息
        /// </summary>
        /// <returns></returns>
        private async Task SaveBankCardInfo()
        {
            var result = CheckFilled(out string message);
            if (!result)
            {
                DialogService.Toast(message, ToastPosition.Bottom);
                return;
            }
            DialogService.ShowLoading("提交中..");
            try
            {
                var requestDto = new EmployeeIncentiveContractSaveDto
                {
                    Name = Name,
                    IdCardNo = IdCardNo,
                    BankBranch = BankBranch,
                    BankName = BankName,
                    BankCardNo = BankCardNo,
                    Address = Address,
                    PhoneNumber = PhoneNumber,
                    SmsCaptcha = VerificationCode
                };
                if (!string.IsNullOrEmpty(BankTMSCode))
                {
                    requestDto.BankTMSCode = BankTMSCode;
                }
                if (!string.IsNullOrEmpty(BankCnapsCode))
                {
                    requestDto.BankCnapsCode = BankCnapsCode;
                }
                // UploadImageAsync uploads a local bank-card photo and keeps its key on
                // BankCardZmModel, so UploadBankCardZMImageAsync reuses it without a second upload.
                var sfzList = await UploadImageAsync();
                if (sfzList.Count > 0)
                {
                    requestDto.IdCardPhotos = sfzList;
                }
                var bankCardZMList = await UploadBankCardZMImageAsync();
                if (bankCardZMList.Count > 0)
                {
                    requestDto.BankCardPhotos = bankCardZMList;
                }

                var addResult = await _baseDataService.AddOrUpdateIncentiveBankCardInfoAsync(requestDto);
                if (addResult)
                {
                    // Marks the shared status as waiting for signature, whichever path follows.
                    IncentiveService.BindBankStatus = BindBankStatus.SignAgreement;
                    // Same test as the button label. An allowed edit with an unchanged name needs
                    // no re-signing, so the indicator is hidden here (this path never reaches the
                    // final HideLoading), a toast is shown, and after a 200 ms pause the page
                    // returns to root.
                    if (!isChangName() && isAllowEdit)
                    {
                        DialogService.HideLoading();
                        DialogService.Toast("保存成功", ToastPosition.Bottom);
                        await Task.Delay(200);
                        await NavigationHelper.PopToRootAsync();
                        return;
                    }
                    // Any other successful save loads the contract text for the new name and ID
                    // and shows the signing step.
                    GetContractContent();
                    Step = 2;
                }
            }
            catch (Exception ex)
            {
                DialogService.Toast(GetMessageForHttpException(ex), ToastPosition.Bottom);
            }
            DialogService.HideLoading();
        }

        /// <summary>
        /// Fetches contract HTML for the current name and ID number. The callback stores it in
        /// HtmlText and notifies the owner through GetContractAction.
        /// </summary>
        public void GetContractContent()
        {
            EmployeesIncentiveContractService.Instance.GetIncentiveContractContentAsync(Name, IdCardNo, item =>
            {
                HtmlText = item;
                GetContractAction.Invoke();
            });
        }

        /// <summary>
        /// Copies the stored contract into the form inside the service callback and keeps the DTO
        /// for DetectChanges. Setting Name also recomputes the button label.
        /// </summary>
        private async Task GetDetailInfo()
        {
            var service = EmployeesIncentiveContractService.Instance;
            await service.GetEmployeeIncentiveContractAsync(item =>
            {
                _incentiveContractDto = service.IncentiveContractDto;
                Name = service.IncentiveContractDto.Name;
                IdCardNo = service.IncentiveContractDto.IdCardNo;
                BankName = service.IncentiveContractDto.BankName;
                SubBankCardViewModel.BankName = BankName;
                // Refersh is started without awaiting, so SubBanksCount takes the Banks count at
                // this moment.
                SubBankCardViewModel.Refersh(); 
                SubBanksCount = SubBankCardViewModel.Banks.Count();
                BankBranch = service.IncentiveContractDto.BankBranch;
                BankCardNo = service.IncentiveContractDto.BankCardNo;
                BankTMSCode = service.IncentiveContractDto.BankTmsCode;
                BankCnapsCode = service.IncentiveContractDto.BankCnapsCode;
                Address = service.IncentiveContractDto.Address;
                PhoneNumber = service.IncentiveContractDto.PhoneNumber;
                SiginTime = service.IncentiveContractDto.SignedOn;
                ExpirationTime = service.IncentiveContractDto.ExpiredOn;
                // Photos of type "A" are fronts and "B" are backs. Loaded photos are flagged as
                // remote, so a later save reuses their URL and key instead of uploading again.
                if (service.IncentiveContractDto.IdCardPhotos != null && service.IncentiveContractDto.IdCardPhotos.Count > 0)
                {
                    var zmPhoto = service.IncentiveContractDto.IdCardPhotos.FirstOrDefault(t => t.Type == "A");
                    if (!string.IsNullOrEmpty(zmPhoto?.PhotoUrl))
                    {
                        SfzZmPhotoUrl = zmPhoto.PhotoUrl;
                        SfzZmModel = zmPhoto;
                        SfzZmModel.IsRemotePath = true;
                    }
                    var fmPhoto = service.IncentiveContractDto.IdCardPhotos.FirstOrDefault(t => t.Type == "B");
                    if (!string.IsNullOrEmpty(fmPhoto?.PhotoUrl))
                    {
                        SfzFmPhotoUrl = fmPhoto.PhotoUrl;
                        SfzFmModel = fmPhoto;
                        SfzFmModel.IsRemotePath = true;
                    }
                }
                // The stored bank card photo is restored only while on the form step.
                if (service.IncentiveContractDto.BankCardPhotos != null && service.IncentiveContractDto.BankCardPhotos.Count > 0 && Step == 1)
                {
                    var bankZmPhoto = service.IncentiveContractDto.BankCardPhotos.FirstOrDefault(t => t.Type == "A");
                    if (!string.IsNullOrEmpty(bankZmPhoto?.PhotoUrl))
                    {
                        BankCardZmPhotoUrl = bankZmPhoto.PhotoUrl;
                        BankCardZmModel = bankZmPhoto;
                        BankCardZmModel.IsRemotePath = true;
                    }
                }
                // Contract text can be requested only when both name and ID number are known.
                if (!string.IsNullOrEmpty(Name) && !string.IsNullOrEmpty(IdCardNo))
                {
                    GetContractContent();
                }
            });
        }

        /// <summary>
        /// Sends a local image for OCR, with type "idcard" or "bankcard" choosing which result
        /// fields matter. An ID result needs both number and name, and fills ID, name and address.
        /// A bank card result needs number and bank; it fills those and clears branch data, as the
        /// bank picker does. Errors are tracked and shown as toasts.
        /// </summary>
        public async void GetImagesOcr(string type, string fileUrl)
        {
            try
            {
                var file = new FileInfo(fileUrl);
                var ocrResult = await fileService.GetUploadImagesOcrResult(fileUrl, file.Name, type);
                switch (type)
                {
                    case "idcard":
                        if (ocrResult.Number.IsNullOrEmpty() || ocrResult.Name.IsNullOrEmpty())
                        {
                            UserDialogs.Instance.Toast("未识别到身份信息,请重新上传");
                            break;
                        }
                        IdCardNo = ocrResult.Number;
                        Name = ocrResult.Name;
                        Address = ocrResult.Address;
                        break;
                    case "bankcard":
                        if (ocrResult.Number.IsNullOrEmpty() || ocrResult.Bank.IsNullOrEmpty())
                        {
                            UserDialogs.Instance.Toast("未识别到银行卡信息,请重新上传");
                            break;
                        }
                        BankName = ocrResult.Bank;
                        BankCardNo = ocrResult.Number;
                        BankBranch = "";
                        BankTMSCode = "";
                        BankCnapsCode = "";
                        SubBanksCount = 0;
                        break;
                }
            }
            catch (Exception ex)
            {
                ex.Track();
                DialogService.Toast(ex.GetPromptMessage(), ToastPosition.Bottom);
            }
            finally
            {
                UserDialogs.Instance.HideLoading();
            }
        }

        /// <summary>
        /// Builds the ID photo list: a local front or back is uploaded and typed "A" or "B", and a
        /// remote one is passed on with its stored URL and key. Slots still on their default marker
        /// are left out. Any failure is tracked and rethrown as a request failure with a generic
        /// upload message.
        /// </summary>
        private async Task<List<EmployeeIncentiveContractPhotoDto>> UploadImageAsync()
        {
            try
            {
                var items = new List<EmployeeIncentiveContractPhotoDto>();
                if (isSfzzmNotNull())
                {
                    if (!SfzZmModel.IsRemotePath)
                    {
                        var file = new FileInfo(SfzZmModel.PhotoUrl);
                        var result = await fileService.UploadImages(SfzZmModel.PhotoUrl, file.Name);
                        items.Add(new EmployeeIncentiveContractPhotoDto()
                        {
                            PhotoUrl = result.PhotoUrl,
                            Type = "A",
                            PhotoKey = result.PhotoKey
                        });
                    }
                    else
                    {
                        items.Add(new EmployeeIncentiveContractPhotoDto()
                        {
                            PhotoUrl = SfzZmModel.PhotoUrl,
                            Type = "A",
                            PhotoKey = SfzZmModel.PhotoKey
                        });
                    }
                }
                if (isSfzfmNotNull())
                {
                    if (!SfzFmModel.IsRemotePath)
                    {
                        var file = new FileInfo(SfzFmModel.PhotoUrl);
                        var result = await fileService.UploadImages(SfzFmModel.PhotoUrl, file.Name);
                        items.Add(new EmployeeIncentiveContractPhotoDto()
                        {
                            PhotoUrl = result.PhotoUrl,
                            Type = "B",
                            PhotoKey = result.PhotoKey
                        });
                    }
                    else
                    {
                        items.Add(new EmployeeIncentiveContractPhotoDto()
                        {
                            PhotoUrl = SfzFmModel.PhotoUrl,
                            Type = "B",
                            PhotoKey = SfzFmModel.PhotoKey
                        });
                    }
                }
                // Nothing is added to the returned list for the bank card. Its model is
                // overwritten with the uploaded URL and key and marked remote.
                if (isBankCardZmNotNull() && !BankCardZmModel.IsRemotePath)
                {
                    if (!BankCardZmModel.IsRemotePath)
                    {
                        var file = new FileInfo(BankCardZmModel.PhotoUrl);
                        var result = await fileService.UploadImages(BankCardZmModel.PhotoUrl, file.Name);
                        BankCardZmModel.PhotoUrl = result.PhotoUrl;
                        BankCardZmModel.PhotoKey = result.PhotoKey;
                        BankCardZmModel.IsRemotePath = true;
                    }
                    else
                    {
                        items.Add(new EmployeeIncentiveContractPhotoDto()
                        {
                            PhotoUrl = BankCardZmModel.PhotoUrl,
                            Type = "A",
                            PhotoKey = BankCardZmModel.PhotoKey
                        });
                    }
                }
                return items;
            }
            catch (Exception ex)
            {
                ex.Track();
                throw new RequestFailedException(null, "图片上传失败");
            }

        }

        /// <summary>
        /// Returns at most one bank card entry, typed "A". After UploadImageAsync the model is
        /// already remote, so during a save this takes the reuse branch.
        /// </summary>
        private async Task<List<EmployeeIncentiveContractPhotoDto>> UploadBankCardZMImageAsync()
        {
            try
            {
                var items = new List<EmployeeIncentiveContractPhotoDto>();
                if (isBankCardZmNotNull())
                {
                    if (!BankCardZmModel.IsRemotePath)
                    {
                        var file = new FileInfo(BankCardZmModel.PhotoUrl);
                        var result = await fileService.UploadImages(BankCardZmModel.PhotoUrl, file.Name);
                        items.Add(new EmployeeIncentiveContractPhotoDto()
                        {
                            PhotoUrl = result.PhotoUrl,
                            Type = "A",
                            PhotoKey = result.PhotoKey
                        });
                    }
                    else
                    {
                        items.Add(new EmployeeIncentiveContractPhotoDto()
                        {
                            PhotoUrl = BankCardZmModel.PhotoUrl,
                            Type = "A",
                            PhotoKey = BankCardZmModel.PhotoKey
                        });
                    }
                }
                return items;
            }
            catch (Exception ex)
            {
                ex.Track();
                throw new RequestFailedException(null, "图片上传失败");
            }

        }

        /// <summary>
        /// A slot counts as filled only when its display value is non-empty and is not the default
        /// marker image; the next two checks apply the same rule to their own markers.
        /// </summary>
        private bool isSfzzmNotNull()
        {
            if (string.IsNullOrEmpty(SfzZmPhotoUrl) || SfzZmPhotoUrl == "icon_bincard_sfzrx")
            {
                return false;
            }
            return true;
        }

        private bool isSfzfmNotNull()
        {
            if (string.IsNullOrEmpty(SfzFmPhotoUrl) || SfzFmPhotoUrl == "icon_bincard_sfzghm")
            {
                return false;
            }
            return true;
        }


        private bool isBankCardZmNotNull()
        {
            if (string.IsNullOrEmpty(BankCardZmPhotoUrl) || BankCardZmPhotoUrl == "BankCard_default")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// True only when Name is non-empty and differs from the name on the service's stored
        /// contract. An empty Name counts as unchanged.
        /// </summary>
        private bool isChangName()
        {
            if (IncentiveService.IncentiveContractDto.Name == Name || string.IsNullOrEmpty(Name))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 输入框校验
        /// </summary>
        /// <returns></returns>
        public bool CheckFilled(out string message)
        {
            message = "";
            if (string.IsNullOrEmpty(Name))
            {
                message = "请输入持卡人";
                return false;
            }
            if (string.IsNullOrEmpty(IdCardNo))
            {
                message = "请输入身份证号";
                return false;
            }
            if (!Regex.IsMatch(IdCardNo, @"(^\d{15}$)|(^\d{17}(\d|X|x)$)"))
            {
                message = "身份证号格式不正确";
                return false;
            }
            if (string.IsNullOrEmpty(BankName))
            {
                message = "请选择开户行";
                return false;
            }
            if (string.IsNullOrEmpty(PhoneNumber))
            {
                message = "请输入手机号";
                return false;
            }
            if (string.IsNullOrEmpty(VerificationCode))
            {
                message = "请输入验证码";
                return false;
            }
            if (string.IsNullOrEmpty(Address))
            {
                message = "请输入联系地址";
                return false;
            }
            if (VerificationCode.Length != 6)
            {
                message = "验证码为6位整数";
                return false;
            }
            if (!isSfzzmNotNull())
            {
                message = "请上传身份证正面照片";
                return false;
            }
            if (!isSfzfmNotNull())
            {
                message = "请上传身份证反面照片";
                return false;
            }
            if (!isBankCardZmNotNull())
            {
                message = "请上传银行卡照片";
                return false;
            }
            return true;
        }

        private EmployeeIncentiveContractDto _incentiveContractDto;
        private IAccountService _accountService;
        private IBaseDataService _baseDataService;
        private IFileService fileService { get; set; }

        private string _name;
        private string _idCardNo;
        private string _bankCardNo;
        private string _bankName;
        /// <summary>
        /// Backing field for BankTMSCode; since it is public, writing it directly skips change
        /// notification.
        /// </summary>
        public string _bankTMSCode;
        private string _bankBranch;
        private string _bankCnapsCode;
        private string _address;
        private string _phoneNumber;
        private string _verificationCode;
        private SelecteBankCardViewModel _selecteBankCardViewModel;

        public SelecteSubBankCardViewModel SubBankCardViewModel
        {
            get => _subBankCardViewModel;
            set => SetProperty(ref _subBankCardViewModel, value);
        }

        private SelecteSubBankCardViewModel _subBankCardViewModel;

        /// <summary>
        /// Set by SearchCommand and cleared by reqSuccessAction, so only a search's response
        /// auto-fills the branch.
        /// </summary>
        private bool _isBranchBankInput;

        public string HtmlText
        {
            get => _htmlText;
            set => SetProperty(ref _htmlText, value);
        }
        private string _htmlText;

        /// <summary>
        /// 获取选择的该开户行的支行数量
        /// </summary>
        public int SubBanksCount { get => _subBanksCount; set => SetProperty(ref _subBanksCount, value); }

        private int _subBanksCount;
        private string _subitButtonTitle = "下一步";

        /// <summary>
        /// Default marker values; the *NotNull checks and DeleteCommand rely on exactly these
        /// strings to mean "no photo".
        /// </summary>
        private string _sfzZmPhotoUrl = "icon_bincard_sfzrx";

        private string _sfzFmPhotoUrl = "icon_bincard_sfzghm";

        private string _bankCardZmPhotoUrl = "BankCard_default";

        /// <summary>
        /// Start of the SMS countdown; the timer resets it here after reaching zero.
        /// </summary>
        private int _countDownSeconds = 60;
        private bool _isSendButtonEnabled = true;
        private string _sendButtonTitle = "发送验证码";
        private bool _isSaveEnabled = true;

        /// <summary>
        /// Compares seven editable fields in order with the loaded contract; any difference, or no
        /// loaded contract, returns true. Example: if only Address was edited, SequenceEqual is
        /// false, so the result is true.
        /// </summary>
        private bool DetectChanges()
        {
            if (_incentiveContractDto == null)
            {
                return true;
            }
            var oldInfos = new string[] { _incentiveContractDto.Name, _incentiveContractDto.IdCardNo, _incentiveContractDto.BankName, _incentiveContractDto.BankBranch, _incentiveContractDto.BankCardNo, _incentiveContractDto.Address, _incentiveContractDto.PhoneNumber };
            var newInfos = new string[] { Name, IdCardNo, BankName, BankBranch, BankCardNo, Address, PhoneNumber };
            var detect = oldInfos.SequenceEqual(newInfos);
            return !detect;
        }
    }
}
