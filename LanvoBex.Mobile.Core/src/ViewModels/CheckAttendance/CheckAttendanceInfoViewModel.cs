/*
 * Collects the attendance type, remark and photos for a check-in inside a popup and returns them
 * through the callback held by the base class. The constructor either starts blank and editable,
 * or takes an existing CheckAcctendanceInfo and shows it read-only, with its type preselected and
 * its remark and local photos copied in. Choosing a type goes through SwitchRow, which moves the
 * selection flag from the previous option to the new one and toggles the photo-required star.
 * SignInCommand validates the choice, uploads the images, builds a fresh CheckAcctendanceInfo,
 * invokes the callback and closes the popup.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Visit;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.CheckAttendance;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.CheckAttendance
{
    public class CheckAttendanceInfoViewModel : SignInAdditionalInfoViewModel
    {
        /// <summary>
        /// True for every type except Vacation, matching the rule in SignInCommand that only
        /// Vacation may be submitted without a photo.
        /// </summary>
        public bool IsShowStar
        {
            get => _isShowStar;
            set => SetProperty(ref _isShowStar, value);
        }

        /// <summary>
        /// True only when the view model was built without existing info, so a new check-in is
        /// editable and a shown record is not.
        /// </summary>
        public bool IsAllowEdit
        {
            get => _isAllowEdit;
            set => SetProperty(ref _isAllowEdit, value);
        }

        /// <summary>
        /// The three selectable options; SwitchRow sets IsSelected on these same instances, and the
        /// constructor finds the saved type among them by comparing Data.
        /// </summary>
        public List<FilterButtonModel<ChuckAttendanceTypeEnum>> TypeSources { get; } = new()
        {
            new FilterButtonModel<ChuckAttendanceTypeEnum>("开会", ChuckAttendanceTypeEnum.Meeting),
            new FilterButtonModel<ChuckAttendanceTypeEnum>("外场活动", ChuckAttendanceTypeEnum.OutField),
            new FilterButtonModel<ChuckAttendanceTypeEnum>("休假", ChuckAttendanceTypeEnum.Vacation)
        };

        public CheckAcctendanceInfo Info { get; set; }

        public CheckAttendanceInfoViewModel(string customerAddress,
            AMapLocationInfo location = null,
            CheckAcctendanceInfo info = null,
            System.Action<SignInAdditionalInfo> callback = null)

            : base("", "", customerAddress, location, callback, false, false, true)
        {
            Info = info;
            IsAllowEdit = info == null;
            if (info != null)
            {
                // Picks the option whose enum value equals the saved type, so the stored choice
                // appears selected and IsShowStar follows it.
                var filterButtonModel = TypeSources.FirstOrDefault(item => item.Data == info.Type);
                SwitchRow(filterButtonModel);
                Remark = info.Remark;
                // Restores the photos taken on the device earlier so they display again alongside
                // the saved remark.
                Images.AddRange(info.LocalPhotos);
            }
        }

        /// <summary>
        /// Checks run in order: first a type must be chosen, then at least one image is required
        /// unless the type is Vacation; either failure shows an alert and stops before any upload.
        /// </summary>
        public override ICommand SignInCommand => new AsyncCommand(async () =>
        {
            if (_currentButtonModel == null)
            {
                await DialogService.AlertAsync("请选择打卡类型");
                return;
            }
            if (Images.Count < 1 && _currentButtonModel.Data != ChuckAttendanceTypeEnum.Vacation)
            {
                await DialogService.AlertAsync("请拍照");
                return;
            }

            // Each of the three delegates hides the loading indicator, so it does not stay on
            // screen whichever path the guard takes.
            await Proxy.GuardAsync(async () =>
            {
                DialogService.ShowLoading("正在打卡...");
                var photos = await UploadImageAsync();
                var info = new CheckAcctendanceInfo
                {
                    Photos = photos,
                    Remark = Remark,
                    Type = _currentButtonModel.Data,
                    TypeDesc = _currentButtonModel.Data.GetDescription()
                };
                // Keeps the on-device images next to the uploaded Photos, so passing this object
                // back into the constructor can show them again.
                info.LocalPhotos.AddRange(Images);
                _callback?.Invoke(info);
                DialogService.HideLoading();
                await NavigationHelper.PopPopupAsync();
            }, async (exception) =>
            {
                DialogService.HideLoading();
                await Task.Delay(200);

                // The alert joins the upload-failure text with the message derived from the
                // exception.
                await DialogService.AlertAsync(Resource.Upload_Image_Failed + GetMessageForHttpException(exception));
            }, async () =>
            {
                DialogService.HideLoading();
                await Task.CompletedTask;
            });
        });

        /// <summary>
        /// Clears the flag on the previous option before setting the new one, so at most one option
        /// built from TypeSources is marked selected through this path.
        /// </summary>
        private void SwitchRow(FilterButtonModel<ChuckAttendanceTypeEnum> buttonModel)
        {
            if (_currentButtonModel != null)
            {
                _currentButtonModel.IsSelected = false;
            }

            buttonModel.IsSelected = true;
            _currentButtonModel = buttonModel;

            IsShowStar = _currentButtonModel.Data != ChuckAttendanceTypeEnum.Vacation;
        }

        public ICommand SwitchRowCommand => new Command<FilterButtonModel<ChuckAttendanceTypeEnum>>(SwitchRow);

        private FilterButtonModel<ChuckAttendanceTypeEnum> _currentButtonModel;
        private bool _isShowStar;
        private bool _isAllowEdit;
    }

    /// <summary>
    /// Extends SignInAdditionalInfo, which supplies Remark and Photos, with the type and display
    /// fields; it is filled both by the popup's SignInCommand and from server data on the success
    /// view model.
    /// </summary>
    public class CheckAcctendanceInfo : SignInAdditionalInfo
    {
        public ChuckAttendanceTypeEnum Type { get; set; }

        /// <summary>
        /// 已选中的类型
        /// </summary>
        public string TypeDesc { get; set; }

        /// <summary>
        /// 签到地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 打卡时间
        /// </summary>
        public string CreateTime { get; set; }

        /// <summary>
        /// 本地照片
        /// </summary>
        public List<Mobile.Core.Controls.AddPhoto.ShowPhoto> LocalPhotos { get; set; } = new();

    }
}
