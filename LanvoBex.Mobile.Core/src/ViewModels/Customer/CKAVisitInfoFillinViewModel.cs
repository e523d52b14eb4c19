/*
 * Backs a visit entry form for one customer. It loads any saved visit so that Save updates it
 * instead of creating a new one, and it attaches photos taken with a watermark. Save checks the
 * content first. It then waits for or runs any pending sign-in upload, uploads the photos, and
 * sends a request whose type and endpoint depend on BusinessCustomerType. After that it toasts,
 * runs SubmitCallback and pops the page.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.DataSync.Costant;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using System;
using System.Threading.Tasks;
using LanvoBex.Mobile.DataSync.Lite;
using LanvoBex.Mobile.Core.DataSync.Up;
using LanvoBex.Mobile.Core.ViewModels.VisitActive;
using Xamarin.Forms;
using System.Windows.Input;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public class CKAVisitInfoFillinViewModel : ViewModelBase
    {
        /// <summary>
        /// Holds the visit photos, which are uploaded during save; Location is set when it is
        /// created.
        /// </summary>
        public VisitActivePhotoViewModel AddPhotoViewModel { get; } = new VisitActivePhotoViewModel()
        {
            Location = true
        };

        bool _isKeyman;

        string _visiterName;

        string _visiterJobTitle;

        string _content;

        string _customerInfoChannel;

        DateTime? _nextVisitDate;

        DateTime? _preCooperationDate;

        long _customerId;

        /// <summary>
        /// The id of a saved visit found by SetInfoIdAsync; 0 means none was found, so save creates
        /// a record instead of updating one.
        /// </summary>
        long _infoId;

        ICustomerService _customerService;

        /// <summary>
        /// Replaced on each save that finds an upload in progress, and completed by
        /// CheckUploadAsync.
        /// </summary>
        TaskCompletionSource<bool> _waitingUploadTk;

        public CKAVisitInfoFillinViewModel(
            long customerId,
            BusinessCustomerType customerType,
            string customerName,
            string signinKey)
        {

            CustomerName = customerName;
            SigninKey = signinKey;
            // WaterContents is a lambda, so CurrentName is read when a photo is taken, not when
            // the page is built.
            PhotoOption = new PhotoOption()
            {
                PhotoSource = PhotoSource.FromCamera,
                WaterContents = () => new string[] { CurrentName, customerName, "拜访照片" }
            };

            BusinessCustomerType = customerType;

            _customerService = GetService<ICustomerService>();

            _customerId = customerId;

            // Defaults to today at midnight; a loaded saved visit overwrites it, even with null.
            NextVisitDate = DateTime.Now.Date;

            // Not awaited: the form can be shown and edited before the saved visit arrives and
            // fills the fields.
            SetInfoIdAsync();
        }

        BusinessCustomerType BusinessCustomerType { get; }

        public bool IsKeyman
        {
            get => _isKeyman;
            set => SetProperty(ref _isKeyman, value, nameof(IsKeyman));
        }
        string CustomerName { get; }

        public string VisiterName
        {
            get => _visiterName;
            set => SetProperty(ref _visiterName, value, nameof(VisiterName));
        }

        public string VisiterJobTitle
        {
            get => _visiterJobTitle;
            set => SetProperty(ref _visiterJobTitle, value, nameof(VisiterJobTitle));
        }

        public string Content
        {
            get => _content;
            set => SetProperty(ref _content, value, nameof(Content));
        }

        public DateTime? NextVisitDate
        {
            get => _nextVisitDate;
            set => SetProperty(ref _nextVisitDate, value, nameof(NextVisitDate));
        }

        public Action SubmitCallback { get; set; }

        PhotoOption PhotoOption { get; }

        string SigninKey { get; }

        public ICommand ToggleIsKeymanCommand
        {
            get => new Command(() =>
            {
                IsKeyman = !IsKeyman;
            });
        }

        public ICommand TakePhotoCommand => new Command(() =>
        {
            AddPhotoViewModel.TakePhotoCommand.Execute(PhotoOption);
        });

        public ICommand SaveCommand => new Command(async () =>
        {
            // Visit content is the only required field; the rest can be blank or null.
            if (string.IsNullOrWhiteSpace(Content))
            {
                DialogService.Toast("请先填写拜访内容");
                return;
            }
            var exitSignInUpdating = false;
            //先判断是否存在正在上传的签到，如果存在，待签到上传完成再上传拜访数据
            if (GlobalDataUploadHelper.Instance.IsUploading)
            {
                // Subscribes to upload events and waits. The result is true when the current
                // upload reports Completed and false when it reports Failed.
                _waitingUploadTk = new TaskCompletionSource<bool>();
                SyncLite.Instance.AddEvent<UploadAction>(CheckUploadAsync);
                exitSignInUpdating = await _waitingUploadTk.Task;
            }
            else
            {
                // With no upload running, it checks for sign-ins not yet uploaded; any count above
                // 0 means they must be sent first.
                exitSignInUpdating = await GetService<IDataUploadService>().QuerySignUploadCountAsync().IgnoreExceptionAsync() > 0;
            }
            /*
            未上传签到的处理逻辑：
            上传签到 --> 上传拜访  （签到 / 拜访 / 门店拜访）
            上传门店拜访 --> 上传未上传的签到 --> 上传拜访  （联盟店---门店拜访）
            */
            if (exitSignInUpdating)
            {
            
                // Sign-ins are uploaded before the visit, and the visit is then sent whatever the
                // outcome, because exceptions are ignored here.
                await SyncLite.Instance.Load().ZipManager(new UploadSignManager()).LoadAsync().IgnoreExceptionAsync();
            }
            await TryRequest(async () =>
            {
                // Photos are uploaded inside TryRequest before the request is built, so a failed
                // photo upload stops the save before any visit call.
                var visitPhotos = await AddPhotoViewModel.UploadAndGetReturnData();
                switch (BusinessCustomerType)
                {
                    case BusinessCustomerType.High:
                        {
                            // The High and Subsidiary requests set VisitType to Active, unlike the
                            // default request, and they carry no employee id or sign-in key.
                            var req = new HighSeasVisitActiveParam
                            {
                                RespondentName = VisiterName,
                                VisitType = CustomerVisitType.Active,
                                IsCrux = IsKeyman,
                                VisitDescribe = Content,
                                NextVisitTime = NextVisitDate,
                                RespondentRole = VisiterJobTitle,
                                CustId = _customerId,
                                MobileVisitPhotos = visitPhotos
                            };
                            // A positive _infoId means a saved visit was loaded, so it is updated
                            // by id; otherwise a new one is created.
                            if (_infoId > 0)
                            {
                                await _customerService.UpdateHighSeasVisitActiveAsync(_infoId, req);
                            }
                            else
                            {
                                await _customerService.CreateHighSeasVisitActiveAsync(req);
                            }
                            break;
                        }
                    case BusinessCustomerType.Subsidiary:
                        {
                            var req = new Data.Request.Customer.Visit.SubsidiaryCustomerVisitActiveParam
                            {
                                RespondentName = VisiterName,
                                VisitType = CustomerVisitType.Active,
                                IsCrux = IsKeyman,
                                VisitDescribe = Content,
                                NextVisitTime = NextVisitDate,
                                RespondentRole = VisiterJobTitle,
                                CustId = _customerId,
                                MobileVisitPhotos = visitPhotos
                            };

                            if (_infoId > 0)
                            {
                                await _customerService.UpdateSubsidiaryCustomerVisitActiveAsync(_infoId, req);
                            }
                            else
                            {
                                await _customerService.CreateSubsidiaryCustomerVisitActiveAsync(req);
                            }
                            break;
                        }
                    default:
                        {
                            // Used for every type other than High and Subsidiary; only Type goes
                            // to the terminal-visit endpoints, and all others go to the CKA visit
                            // calls.
                            var param = new CKACustomerVisitParam
                            {
                                RespondentName = VisiterName,
                                IsCrux = IsKeyman,
                                VisitDescribe = Content,
                                NextVisitTime = NextVisitDate,
                                RespondentRole = VisiterJobTitle,
                                CustId = _customerId,
                                EmpId = EmployeeId,
                                MobileVisitPhotos = visitPhotos,
                                SigninKey = SigninKey,
                            };
                            if (_infoId > 0)
                            {
                                if (BusinessCustomerType == BusinessCustomerType.Type)
                                {
                                    await _customerService.UpdateDalviTorTerminalVisitAsync(_infoId, param);
                                }
                                else
                                {
                                    await _customerService.CreateCKAVisitAsync(param);
                                }
                            }
                            else
                            {
                                if (BusinessCustomerType == BusinessCustomerType.Type)
                                {
                                    await _customerService.CreateDalviTorTerminalVisitAsync(param);
                                }
                                else
                                {
                                    await _customerService.CreateCKAVisitAsync(param);
                                }
                            }
                            break;
                        }
                }

                // These run only after the service call succeeds, because they are inside the same
                // TryRequest.
                DialogService.Toast("已保存");
                SubmitCallback?.Invoke();
                await NavigationHelper.PopPageAsync();
            });
        });

        /// <summary>
        /// Handles one upload event and then unsubscribes, whatever the event was. Completed and
        /// Failed settle the pending save with true or false.
        /// </summary>
        private void CheckUploadAsync(UploadAction action)
        {
            if (action == UploadAction.Completed)
            {
                _waitingUploadTk.TrySetResult(true);
            }

            if (action == UploadAction.Failed)
            {
                _waitingUploadTk.TrySetResult(false);
            }

            SyncLite.Instance.RemoveEvent<UploadAction>(CheckUploadAsync);
        }

        /// <summary>
        /// Picks the same detail endpoint by customer type that save uses. When a record exists, it
        /// copies it into the form and stores its id so a later save updates it.
        /// </summary>
        async Task SetInfoIdAsync()
        {
            await TryRequest(async () =>
            {
                CKAVisitOrActionResultDto result;
                if (BusinessCustomerType == BusinessCustomerType.High)
                {
                    result = await _customerService.GetHighSeasVisitActiveDetailAsync(_customerId, (int)CustomerVisitType.Active);
                }
                else if (BusinessCustomerType == BusinessCustomerType.Subsidiary)
                {
                    result = await _customerService.GetSubsidiaryVisitActiveDetailAsync(_customerId, (int)CustomerVisitType.Active);
                }
                else if (BusinessCustomerType == BusinessCustomerType.Type)
                {
                    result = await _customerService.GetDalviTorTerminalVisitAsync(_customerId);
                }
                else
                {
                    result = await _customerService.GetCKAVisitAsync(_customerId);
                }      
                if (result != null)
                {
                    _infoId = result.Id;
                    IsKeyman = result.IsCrux;
                    VisiterName = result.RespondentName;
                    VisiterJobTitle = result.RespondentRole;
                    Content = result.VisitDescribe;
                    NextVisitDate = result.NextVisitTime;
                    // Saved photos go into the photo view model so they show alongside new ones.
                    AddPhotoViewModel.AddPhotoFromItem(result.VisitPhotos);
                }
            });
        }
    }
}
