/*
 * Backs a form that creates a chef record or edits an existing one. InitAsync loads five value
 * lists in one query and, when given an existing detail, copies its fields, photos and selected
 * cuisine, product line and brand codes into the bindable properties and grid collections. Pickers
 * feed SetOrg, SetPosition and SetGrade, and the remove commands drop grid entries. On commit,
 * CheckFilled validates the form and the photos are uploaded first. GenerateCommitDto then builds
 * the payload, which goes to UpdateChefAsync or CreateChefAsync depending on whether a nonzero Id
 * was supplied.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models.Common;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Cook;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Request.Kv;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Cook
{
    public class CreateOrUpdateChefViewModel : ViewModelBase
    {
        #region 直接绑定

        private string _name;

        private string _positionName;

        private string _phoneNumber;

        private DateTime? _birthday;

        private string _orgName;

        private string _corporation;

        private string _profile;

        private string _remark;

        private string _hobby;

        private string _gradeName;

        /// <summary>
        /// Holds the selected cuisines as grid items that wrap their LovTypeDto. ParseInitResult
        /// fills it, RemoveCuisineCommand shrinks it, and GenerateCommitDto reads it back as codes.
        /// </summary>
        public ObservableRangeCollection<GridButtonItem<LovTypeDto>> CuisinesSource { get; } = new ObservableRangeCollection<GridButtonItem<LovTypeDto>>();

        public ObservableRangeCollection<GridButtonItem<LovTypeDto>> ProductLinesSource { get; } = new ObservableRangeCollection<GridButtonItem<LovTypeDto>>();

        public ObservableRangeCollection<GridButtonItem<LovTypeDto>> ProductBrandsSource { get; } = new ObservableRangeCollection<GridButtonItem<LovTypeDto>>();

        public CommonPhotoViewModel PhotoViewModel { get; } = new CommonPhotoViewModel();

        #endregion 直接绑定

        private IChefService _chefService;

        private IBaseDataService _baseDataService;

        /// <summary>
        /// The services are resolved once here and used later by InitAsync and CommitAsync.
        /// </summary>
        public CreateOrUpdateChefViewModel()
        {
            _chefService = GetService<IChefService>();
            _baseDataService = GetService<IBaseDataService>();
        }

        /// <summary>
        /// Invoked only after a successful create or update, and never when validation or a service
        /// call fails.
        /// </summary>
        public Action CommitCallback { get; set; }

        #region 厨师编辑/创建

        /// <summary>
        /// A new condition is built on each read. Its five codes are the same codes the lists below
        /// pass to TakeWithTypeCode.
        /// </summary>
        private LovValuesQueryCondition LovValuesQueryCondition => new LovValuesQueryCondition
        {
            LovTypeCodes = new List<string>
            {
                "ChefCuisineType",
                "ChefProductBrand",
                "ChefProductLine",
                "ChefPosition",
                "ChefGrade"
            }
        };

        /// <summary>
        /// 姓名
        /// </summary>
        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        /// <summary>
        /// 个人职位
        /// </summary>
        public string PostionName
        {
            get => _positionName;
            set => SetProperty(ref _positionName, value);
        }

        /// <summary>
        /// 电话号码
        /// </summary>
        public string PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value);
        }

        /// <summary>
        /// 出生年月
        /// </summary>
        public DateTime? Birthday
        {
            get => _birthday;
            set
            {
                SetProperty(ref _birthday, value);
                // Raising BirthdayStr keeps the formatted text in step, since that property is
                // computed from Birthday and has no setter of its own.
                RaisePropertyChanged(nameof(BirthdayStr));
            }
        }

        /// <summary>
        /// 出生年月 - 字符串
        /// </summary>
        public string BirthdayStr => Birthday?.ToString("yyyy年MM月dd日") ?? "";

        /// <summary>
        /// 分公司名字
        /// </summary>
        public string OrgName
        {
            get => _orgName;
            set => SetProperty(ref _orgName, value);
        }

        public string Profile
        {
            get => _profile;
            set => SetProperty(ref _profile, value);
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get => _remark;
            set => SetProperty(ref _remark, value);
        }

        /// <summary>
        /// 个人爱好
        /// </summary>
        public string Hobby
        {
            get => _hobby;
            set => SetProperty(ref _hobby, value);
        }

        /// <summary>
        /// 厨师等级
        /// </summary>
        public string GradeName
        {
            get => _gradeName;
            set => SetProperty(ref _gradeName, value);
        }

        /// <summary>
        /// 所属分公司Id
        /// </summary>
        public long OrgId { get; set; }

        /// <summary>
        ///  厨师等级
        /// </summary>
        public string GradeCode { get; set; }

        /// <summary>
        /// 厨师职位
        /// </summary>
        public string PositionCode { get; set; }

        /// <summary>
        /// 就职单位
        /// </summary>
        public string Corporation
        {
            get => _corporation;
            set => SetProperty(ref _corporation, value);
        }

        /// <summary>
        /// The detail passed to InitAsync, or null for a new chef.
        /// </summary>
        private ChefDetailDto Updated { get; set; }

        /// <summary>
        /// Edit mode needs a detail with a nonzero Id. A detail whose Id is 0 is still submitted
        /// through CreateChefAsync with Id 0.
        /// </summary>
        private bool IsUpdatedMode => Updated != null && Updated.Id != 0;

        /// <summary>
        /// Null until the query in InitAsync finishes. Until then the type lists below fall back to
        /// an empty list, and they are recomputed on every read.
        /// </summary>
        private List<LovTypeDto> AllLovTypes { get; set; }

        public List<LovTypeDto> CuisineTypes => AllLovTypes?.TakeWithTypeCode("ChefCuisineType") ?? new List<LovTypeDto>();

        public List<LovTypeDto> ProductLineTypes => AllLovTypes?.TakeWithTypeCode("ChefProductLine") ?? new List<LovTypeDto>();

        public List<LovTypeDto> ProductBrandTypes => AllLovTypes?.TakeWithTypeCode("ChefProductBrand") ?? new List<LovTypeDto>();

        public List<LovTypeDto> PositionTypes => AllLovTypes?.TakeWithTypeCode("ChefPosition") ?? new List<LovTypeDto>();

        public List<LovTypeDto> GradeTypes => AllLovTypes?.TakeWithTypeCode("ChefGrade") ?? new List<LovTypeDto>();

        #endregion 厨师编辑/创建

        #region Command

        /// <summary>
        ///  移除菜系
        /// </summary>
        public ICommand RemoveCuisineCommand => new Command<GridButtonItem<LovTypeDto>>(arg => CuisinesSource.Remove(arg));

        /// <summary>
        ///  移除产线
        /// </summary>
        public ICommand RemoveProductLineCommand => new Command<GridButtonItem<LovTypeDto>>(arg => ProductLinesSource.Remove(arg));

        /// <summary>
        ///  移除品牌
        /// </summary>
        public ICommand RemoveProductBrandCommand => new Command<GridButtonItem<LovTypeDto>>(arg => ProductBrandsSource.Remove(arg));

        #endregion Command

        /// <summary>
        /// The query must finish before ParseInitResult can fill the form, because the selected
        /// codes are resolved against the loaded value lists. If the query fails, only a toast is
        /// shown and the form fields stay unset, although Updated is already stored.
        /// </summary>
        public async void InitAsync(ChefDetailDto updated = null)
        {
            Updated = updated;
            //获得所有的枚举类型
            try
            {
                // If the query task faults, reading task.Result inside the continuation rethrows.
                // The await then surfaces the error and the catch below turns it into a toast.
                AllLovTypes = await _baseDataService.QueryLovValuesAsync(LovValuesQueryCondition, RequestCancellationTokenSource.Token)
                                                    .ContinueWith(task => task.Result.Items);
                if (updated != null && AllLovTypes != null)
                {
                    ParseInitResult(updated, AllLovTypes);
                }
            }
            catch (Exception e)
            {
                DialogService.Toast(GetMessageForHttpException(e));
            }
        }

        /// <summary>
        /// Copies the detail field by field, including its photos. It then passes the stored
        /// cuisine, product line and brand codes through the TakeWithTypeCode and
        /// FindLovTypeWithCode extensions and wraps each resulting entry as a grid item labelled
        /// with its Name.
        /// </summary>
        private void ParseInitResult(ChefDetailDto detailDto, List<LovTypeDto> allLovTypes)
        {
            Name = detailDto.Name;
            PostionName = detailDto.PositionName;
            PhoneNumber = detailDto.ContactTel;
            Birthday = detailDto.BirthDate;
            OrgName = detailDto.OrgName;
            Corporation = detailDto.Corporation;
            Profile = detailDto.ChefProfile;
            Remark = detailDto.Remark;
            Hobby = detailDto.PersonalLike;
            GradeName = detailDto.GradeName;
            PositionCode = detailDto.Position;
            GradeCode = detailDto.Grade;
            OrgId = detailDto.OrgId;
            PhotoViewModel.AddPhotoFromItem(detailDto.ChefPhotos);
            //解析菜系，产线，品牌
            List<LovTypeDto> cuisineTypes = allLovTypes?.TakeWithTypeCode("ChefCuisineType")
                                                        .FindLovTypeWithCode(detailDto.ChefCuisineTypes?.ToArray());
            List<LovTypeDto> productLineTypes = allLovTypes?.TakeWithTypeCode("ChefProductLine")
                                                        .FindLovTypeWithCode(detailDto.ChefProductLines?.ToArray());
            List<LovTypeDto> productBrandTypes = allLovTypes?.TakeWithTypeCode("ChefProductBrand")
                                                        .FindLovTypeWithCode(detailDto.ChefProductBrands?.ToArray());
            // The null-conditional chain yields null when allLovTypes is null, so each list is
            // added only when it was resolved.
            if (cuisineTypes != null)
            {
                CuisinesSource.AddRange(cuisineTypes.Select(c => new GridButtonItem<LovTypeDto>(c, c.Name)));
            }
            if (productLineTypes != null)
            {
                ProductLinesSource.AddRange(productLineTypes.Select(c => new GridButtonItem<LovTypeDto>(c, c.Name)));
            }
            if (productBrandTypes != null)
            {
                ProductBrandsSource.AddRange(productBrandTypes.Select(c => new GridButtonItem<LovTypeDto>(c, c.Name)));
            }
        }

        /// <summary>
        /// OrgId and OrgName are set together. CheckFilled tests only OrgName, while the payload
        /// sends both.
        /// </summary>
        public void SetOrg(long orgId, string orgName)
        {
            OrgId = orgId;
            OrgName = orgName;
        }

        /// <summary>
        /// The name drives the displayed text and the CheckFilled test, while the code is what
        /// GenerateCommitDto sends as Position.
        /// </summary>
        public void SetPosition(LovTypeDto positionType)
        {
            PostionName = positionType.Name;
            PositionCode = positionType.Code;
        }

        public void SetGrade(LovTypeDto grade)
        {
            GradeCode = grade.Code;
            GradeName = grade.Name;
        }

        /// <summary>
        /// Starts the commit without awaiting it. CommitAsync reports its own errors through
        /// toasts.
        /// </summary>
        protected override void OnCommitClick()
        {
            CommitAsync();
        }

        public async void CommitAsync()
        {
            // A validation failure returns before the loading dialog is shown, so that path needs
            // no HideLoading.
            if (!CheckFilled())
            {
                return;
            }
            DialogService.ShowLoading("正在提交....");

            try
            {
                //先将文件上传，获取到返回图片buscode
                List<CommonPhotoDto> uploadPhoto = await PhotoViewModel.UploadAndGetReturnData();
                // The payload carries the photo data returned by the upload. If the upload throws,
                // no create or update is attempted.
                ChefDetailDto detailDto = GenerateCommitDto(uploadPhoto);
                if (IsUpdatedMode)
                {
                    await _chefService.UpdateChefAsync(detailDto);
                }
                else
                {
                    await _chefService.CreateChefAsync(detailDto);
                }
                CommitCallback?.Invoke();
            }
            catch (Exception e)
            {
                DialogService.Toast(GetMessageForHttpException(e));
            }
            // Reached on success and failure alike because the catch swallows the exception, so
            // the loading dialog is always closed.
            DialogService.HideLoading();
        }

        /// <summary>
        /// Checks the fields in a fixed order and toasts only the first problem it finds. The order
        /// is photo, Name, birthday, OrgName, Corporation, position, grade, and phone presence then
        /// phone format through RegexHelper.CheckMobileCn. After those it requires at least one
        /// cuisine, one product line and one brand. Profile, Remark and Hobby are optional.
        /// </summary>
        private bool CheckFilled()
        {
            if (!PhotoViewModel.PhotoItems.Any())
            {
                DialogService.Toast($"至少选择一张照片");
                return false;
            }
            if (string.IsNullOrEmpty(Name))
            {
                DialogService.Toast("请输入厨师名字");
                return false;
            }
            // BirthdayStr is empty exactly when Birthday is null, so this check rejects a missing
            // date.
            if (string.IsNullOrEmpty(BirthdayStr))
            {
                DialogService.Toast("请输入出生年月");

                return false;
            }
            if (string.IsNullOrEmpty(OrgName))
            {
                DialogService.Toast("请选择分公司");
                return false;
            }
            if (string.IsNullOrEmpty(Corporation))
            {
                DialogService.Toast("请输入就职单位");
                return false;
            }
            if (string.IsNullOrEmpty(PostionName))
            {
                DialogService.Toast("请选择职位");
                return false;
            }
            if (string.IsNullOrEmpty(GradeName))
            {
                DialogService.Toast("请选择厨师等级");
                return false;
            }
            if (string.IsNullOrEmpty(PhoneNumber))
            {
                DialogService.Toast("请输入电话");
                return false;
            }
            if (!RegexHelper.CheckMobileCn(PhoneNumber))
            {
                DialogService.Toast("请输入正确的电话号码");
                return false;
            }
            if (CuisinesSource.Count == 0)
            {
                DialogService.Toast("请选择菜系");
                return false;
            }
            if (ProductLinesSource.Count == 0)
            {
                DialogService.Toast("请选择产线");
                return false;
            }
            if (ProductBrandsSource.Count == 0)
            {
                DialogService.Toast("请选择品牌");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Id is the edited chef's Id in edit mode and 0 otherwise. Each of the three selection
        /// lists is reduced to the Code of every grid item's LovTypeDto, so entries removed through
        /// the commands are left out.
        /// </summary>
        private ChefDetailDto GenerateCommitDto(List<CommonPhotoDto> uploadPhoto)
        {
            return new ChefDetailDto
            {
                Id = IsUpdatedMode ? Updated.Id : 0,
                Name = Name,
                PositionName = PostionName,
                ContactTel = PhoneNumber,
                BirthDate = Birthday,
                OrgName = OrgName,
                Corporation = Corporation,
                ChefProfile = Profile,
                Remark = Remark,
                PersonalLike = Hobby,
                GradeName = GradeName,
                Position = PositionCode,
                Grade = GradeCode,
                OrgId = OrgId,
                ChefPhotos = uploadPhoto,
                ChefCuisineTypes = CuisinesSource.Select(item => item.OriginalData.Code).ToList(),
                ChefProductLines = ProductLinesSource.Select(item => item.OriginalData.Code).ToList(),
                ChefProductBrands = ProductBrandsSource.Select(item => item.OriginalData.Code).ToList()
            };
        }
    }
}
