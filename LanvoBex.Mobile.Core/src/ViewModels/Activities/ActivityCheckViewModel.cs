using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Controls.AddPhoto;
using LanvoBex.Mobile.Core.Event;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.Activities;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Activities;
using LanvoBex.Mobile.Data.Request.Activities;
using LanvoBex.Mobile.DataSync.Lite;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Active = LanvoBex.Mobile.Component.Enums.MoudleDefine.Customer.Goods.List.Info.Function.Active;

namespace LanvoBex.Mobile.Core.ViewModels.Activities
{
    /// <summary>
    /// One activity at one shop: its details, the checks made so far (with their photos and the
    /// photo recognition behind them) and a new check with its result and feedback.
    /// </summary>
    public class ActivityCheckViewModel : ViewModelBase
    {
        private const int MAX_SELECT_PHOTO = 4;
        private readonly ISfaService _sfaService;
        private readonly ICustomerService _customerService;
        private readonly IFileService _fileService;

        public ActivityCheckViewModel(ActivityCheckPageArgs args)
        {
            Args = args ?? new ActivityCheckPageArgs();
            _sfaService = new SfaService();
            _customerService = new CustomerService();
            _fileService = GetService<IFileService>();

            // Marks the first and the last check, so the list can round its ends.
            ExecutionItems.CollectionChanged += (sender, e) =>
            {
                if (ExecutionItems.Count == 0)
                {
                    return;
                }

                ExecutionItems.First().IsFirstItem = true;
                if (ExecutionItems.Count > 1)
                {
                    ExecutionItems[ExecutionItems.Count - 2].IsLastItem = false;
                }
                ExecutionItems[ExecutionItems.Count - 1].IsLastItem = true;
            };
        }

        public ActivityCheckPageArgs Args { get; }

        public ObservableCollection<ActivityDetailItemModel> DetailItems { get; } = new ObservableCollection<ActivityDetailItemModel>();

        public ObservableCollection<ActivityExecutionItemModel> ExecutionItems { get; } = new ObservableCollection<ActivityExecutionItemModel>();

        /// <summary>The photos taken for the check; they are uploaded when it is submitted.</summary>
        public ObservableCollection<ShowPhoto> Images { get; } = new ObservableCollection<ShowPhoto>();

        private string _activityName;
        public string ActivityName
        {
            get => _activityName;
            set => SetProperty(ref _activityName, value);
        }

        private string _customerName;
        public string CustomerName
        {
            get => _customerName;
            set => SetProperty(ref _customerName, value);
        }

        private string _customerAddress;
        public string CustomerAddress
        {
            get => _customerAddress;
            set => SetProperty(ref _customerAddress, value);
        }

        public string ActivityTime => $"{Args.StartTime:yyyy.MM.dd}-{Args.FinishTime:yyyy.MM.dd}";

        /// <summary>
        /// Photos sent back against the number applied for, e.g. "2/5".
        /// </summary>
        public string ExecuteText => $"{Args.CheckCount}/{Args.ApplyCount:F0}";

        public bool NotGotoShop => !Args.IsToStore;

        private int _checkResult;
        public int CheckResult
        {
            get => _checkResult;
            set => SetProperty(ref _checkResult, value);
        }

        private string _checkDesc;
        public string CheckDesc
        {
            get => _checkDesc;
            set => SetProperty(ref _checkDesc, value);
        }

        /// <summary>
        /// The parameter is an ActivityCheckStatusEnum value, as text from the page or as a number.
        /// </summary>
        public ICommand ChangeCheckResultCommand => new Command(args =>
        {
            CheckResult = args is string text ? int.Parse(text) : args is int value ? value : CheckResult;
        });

        /// <summary>Takes a photo of the display, watermarked with the activity and the shop.</summary>
        public ICommand TakePhotoCommand => new AsyncCommand(async () =>
        {
            if (!await PermissionHelper.CheckCapturePhotoPermissionAsync())
            {
                DialogService.Toast("需要您的相机和存储权限，请前往系统设置中开启");
                return;
            }
            if (Images.Count >= MAX_SELECT_PHOTO)
            {
                DialogService.Toast($"最多可添加{MAX_SELECT_PHOTO}张");
                return;
            }
            var file = await MediaPicker.CapturePhotoAsync(new Plugin.Media.Abstractions.StoreCameraMediaOptions { CompressionQuality = 80 },
                () => new[] { "活动检查", ActivityName, CustomerName, CurrentName });
            if (file != null)
            {
                Images.Add(new ShowPhoto { PhotoPath = file.Path, IsRemotePath = false });
            }
        });

        public ICommand DeletePhotoCommand => new Command<ShowPhoto>(photo =>
        {
            if (photo != null)
            {
                Images.Remove(photo);
            }
        });

        public ICommand RefreshCommand => new Command(async () => await LoadChecksAsync());

        public ICommand SubmitCommand => new Command(async () => await SubmitAsync());

        /// <summary>
        /// Opens the photo recognition of a check at its first photo.
        /// </summary>
        public ICommand RecognizeCommand => new Command<ActivityExecutionItemModel>(async item =>
        {
            if (item == null || item.CheckId == 0)
            {
                return;
            }
            await NavigationHelper.PushPageAsync(() => new ActivityPhotoRecognizeResultPage(item.CheckId, 0));
        });

        public async Task InitializeAsync()
        {
            DialogService.ShowLoading("正在加载...");
            try
            {
                await LoadCustomerAsync();
                await Task.WhenAll(LoadDetailAsync(), LoadChecksAsync());
            }
            catch (Exception e)
            {
                e.Track();
                DialogService.Toast(e.GetPromptMessage());
            }
            finally
            {
                DialogService.HideLoading();
            }
        }

        /// <summary>
        /// The shop is looked up as a standard customer first, then as a consumer customer; a shop
        /// found as neither leaves the heading empty.
        /// </summary>
        private async Task LoadCustomerAsync()
        {
            if (Args.CustomerId == 0)
            {
                return;
            }

            // Standard customers have ids from 2000000000 on, as the shop activity list tells them apart.
            if (Args.CustomerId >= 2000000000)
            {
                var standard = await _customerService.GetStandardCustomerAsync(Args.CustomerId);
                CustomerName = standard?.Name;
                CustomerAddress = standard?.Address;
                return;
            }

            var consumer = await _customerService.GetCpCustomerAsync(Args.CustomerId);
            CustomerName = consumer?.Name;
            CustomerAddress = consumer?.Address;
        }

        private async Task LoadDetailAsync()
        {
            var activity = await _sfaService.GetActivityDetailAsync(Args.Id, Args.BillTypeId);
            if (activity == null)
            {
                throw new DataNotFoundException("活动信息加载失败，请重试...");
            }

            ActivityName = string.IsNullOrEmpty(activity.Name) ? activity.SpItemTypeName : activity.Name;
            DetailItems.Clear();
            DetailItems.Add(new ActivityDetailItemModel("活动时间", $"{activity.BeginDate:yyyy.MM.dd}-{activity.EndDate:yyyy.MM.dd}"));
            DetailItems.Add(new ActivityDetailItemModel("活动品种", activity.ProdLineName + "/" + activity.BrandName + "/" + activity.BreedName));
            if (FunctionalAuthHelper.Instance.FindAuth(Active.ActivePriceCheck))
            {
                DetailItems.Add(new ActivityDetailItemModel("总金额", $"￥{activity.Amount:F2}"));
            }
            DetailItems.Add(new ActivityDetailItemModel("执行", ExecuteText));
            DetailItems.Add(new ActivityDetailItemModel("活动单号", activity.BGAactapplyNo));
            DetailItems.Add(new ActivityDetailItemModel("备注", activity.Remark));
        }

        /// <summary>
        /// Reloads every check made for this activity at this shop.
        /// </summary>
        private async Task LoadChecksAsync()
        {
            if (Args.Id == 0 || Args.BillTypeId == 0)
            {
                return;
            }

            var query = new ActivityCheckQueryDto
            {
                BillTypeID = Args.BillTypeId,
                TableBillID = Args.Id,
                ShopID = Args.CustomerId is > 0 and < 2000000000 ? Args.CustomerId : null,
                StandardShopID = Args.CustomerId >= 2000000000 ? Args.CustomerId : null,
            };
            var checks = await _sfaService.GetActivityCheckListAsync(query, 1, int.MaxValue);

            ExecutionItems.Clear();
            foreach (var check in checks ?? new List<ActivityCheckDto>())
            {
                ExecutionItems.Add(new ActivityExecutionItemModel
                {
                    CheckId = check.Id,
                    Title = check.CheckTypeName,
                    Description = check.CheckRemark,
                    UserName = check.UserName,
                    UserAccount = check.UserAccount,
                    Role = check.UserTypeName,
                    Time = check.CheckTime,
                    Result = ((ActivityCheckStatusEnum)check.CheckStatus).ToString(),
                    Photos = check.Photos?.Select(t => t.PhotoUrl).ToList() ?? new List<string>(),
                });
            }
        }

        /// <summary>
        /// The message that stops the check from being sent, or null when it can be sent: a result
        /// is required, and a result below target needs feedback.
        /// </summary>
        public string Validate()
        {
            if (!Enum.IsDefined(typeof(ActivityCheckStatusEnum), CheckResult))
            {
                return "请选择执行情况";
            }

            if ((CheckResult == (int)ActivityCheckStatusEnum.NotReached || CheckResult == (int)ActivityCheckStatusEnum.NotExecute)
                && string.IsNullOrEmpty(CheckDesc))
            {
                return "请填写反馈";
            }

            return null;
        }

        private async Task SubmitAsync()
        {
            if (IsBusy)
            {
                return;
            }

            var message = Validate();
            if (message != null)
            {
                DialogService.Toast(message);
                return;
            }

            IsBusy = true;
            try
            {
                DialogService.ShowLoading("正在提交，请稍后...");
                var photos = await UploadImagesAsync();
                var result = await _sfaService.CreateActivityCheckAsync(new ActivityCheckCreateDto
                {
                    CheckType = 1,
                    TableBillID = Args.Id,
                    BillTypeID = Args.BillTypeId,
                    CheckStatus = CheckResult,
                    CheckRemark = CheckDesc,
                    CheckTime = DateTime.Now,
                    ShopType = Args.ShopType,
                    ShopID = Args.CustomerId,
                    ShopName = CustomerName,
                    UserID = CurrentUserId,
                    UserName = CurrentName,
                    UserAccount = CurrentUsername,
                    Photos = photos,
                });
                DialogService.HideLoading();
                if (!result)
                {
                    DialogService.Toast("保存失败，请稍后重试");
                    return;
                }

                await DialogService.AlertAsync("提交成功");
                CheckResult = 0;
                CheckDesc = string.Empty;
                Images.Clear();
                // Lets the shop's activity list reload its check counts.
                SyncLite.Instance.SendEvent(new ActivityCheckEvent(Args.Id));
                await LoadChecksAsync();
            }
            catch (Exception e)
            {
                DialogService.HideLoading();
                e.Track();
                DialogService.Toast(e.GetPromptMessage());
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Uploads the photos one at a time, in order; a photo uploaded before a failed submit is
        /// not uploaded again.
        /// </summary>
        private async Task<List<ActivityCheckPhotoDto>> UploadImagesAsync()
        {
            var photos = new List<ActivityCheckPhotoDto>();
            foreach (var image in Images)
            {
                if (!image.IsRemotePath)
                {
                    var result = await _fileService.UploadImages(image.PhotoPath, new FileInfo(image.PhotoPath).Name, false, "活动检查", ActivityName);
                    image.IsRemotePath = true;
                    image.RemotePhotoExtra = new Data.Models.Customer.CustomerPhotoDto { PhotoKey = result.PhotoKey, PhotoPathUrl = result.FullUrl };
                }
                photos.Add(new ActivityCheckPhotoDto
                {
                    PhotoKey = image.RemotePhotoExtra.PhotoKey,
                    PhotoUrl = image.RemotePhotoExtra.PhotoPathUrl,
                    FileName = image.RemotePhotoExtra.PhotoKey,
                });
            }
            return photos;
        }
    }
}
