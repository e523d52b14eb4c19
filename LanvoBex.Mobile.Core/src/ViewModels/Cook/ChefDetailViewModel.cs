/*
 * Loads one chef's details for display. InitAsync stores the chef id and starts RefreshAsync.
 * RefreshAsync fetches the chef record and the list-of-values entries for three type codes in
 * parallel, then copies the results into bindable properties and collections. IsLoading is true
 * while a load runs, and the grade code is mapped to an image name. A failure in either query, or
 * in parsing the result, is caught and shown as a toast rather than thrown. Each refresh clears
 * and refills the collections, so a repeated load replaces earlier data instead of appending to
 * it.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Cook;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Request.Kv;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Cook
{
    public class ChefDetailViewModel : ViewModelBase
    {
        /// <summary>
        /// Both services are resolved once in the constructor and are used only by InitTask.
        /// </summary>
        private IBaseDataService _baseDataService;
        private IChefService _chefService;

        private bool _isLoading;
        private ImageSource _gradeSource;
        
        /// <summary>
        /// Each grid item wraps a LovTypeDto and uses its Name as the label. The three collections
        /// are created once and never replaced, so bindings to them stay valid across refreshes.
        /// </summary>
        public ObservableRangeCollection<Views.Base.GridButtonItem<LovTypeDto>> CuisinesSource { get; } = new ObservableRangeCollection<Views.Base.GridButtonItem<LovTypeDto>>();

        public ObservableRangeCollection<Views.Base.GridButtonItem<LovTypeDto>> ProductLinesSource { get; } = new ObservableRangeCollection<Views.Base.GridButtonItem<LovTypeDto>>();

        public ObservableRangeCollection<Views.Base.GridButtonItem<LovTypeDto>> ProductBrandsSource { get; } = new ObservableRangeCollection<Views.Base.GridButtonItem<LovTypeDto>>();

        /// <summary>
        /// Photo URLs taken from the chef's photo list, in the order the record returns them.
        /// </summary>
        public ObservableRangeCollection<string> Photos { get; } = new ObservableRangeCollection<string>();

        public ChefDetailViewModel() 
        {
            _chefService = GetService<IChefService>();
            _baseDataService = GetService<IBaseDataService>();
        }

        #region IsLoading
        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }
        #endregion

        public ImageSource GradeSource
        {
            get { return _gradeSource; }
            set { SetProperty(ref _gradeSource, value); }
        }

        /// <summary>
        /// A new condition is built on every read. Its three type codes are the same ones
        /// ParseInitResult picks out of the combined result, so adding a section needs the code in
        /// both places.
        /// </summary>
        private LovValuesQueryCondition LovValuesQueryCondition =>
            new LovValuesQueryCondition() 
            {
                LovTypeCodes = new List<string>() { "ChefCuisineType", "ChefProductBrand", "ChefProductLine" }
            };

        /// <summary>
        /// Holds the raw record from the last load. Unlike the properties below, it is set without
        /// change notification.
        /// </summary>
        public ChefDetailDto ChefDetail { get; set; }

        public string Name 
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public string PostionName
        {
            get => _positionName;
            set => SetProperty(ref _positionName, value);
        }

        public string PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value);
        }

        public DateTime? Birthday
        {
            get => _brithday;
            set => SetProperty(ref _brithday, value);
        }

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

        public string Remark
        {
            get => _remark;
            set => SetProperty(ref _remark, value);
        }

        public string Hobby
        {
            get => _hobby;
            set => SetProperty(ref _hobby, value);
        }

        public string Corporation
        {
            get => _corporation;
            set => SetProperty(ref _corporation, value);
        }
        
        // 获取详情
        private long _id;

        // 姓名
        private string _name;

        // 职位
        private string _positionName;

        // 手机号
        private string _phoneNumber;

        // 组织
        private string _orgName;

        // 公司
        private string _corporation;

        // 简介
        private string _profile;

        // 备注
        private string _remark;

        // 爱好
        private string _hobby;

        // 照片
        private string _photo;

        // 出生日期
        private DateTime? _brithday;
        

        /// <summary>
        /// This is async void, so callers cannot await it or see its exceptions. The load and parse
        /// sit inside the try, so IsLoading is reset after a failed load as well. It reads the
        /// current _id, so InitAsync must run first; otherwise the query uses 0.
        /// </summary>
        public async void RefreshAsync() 
        {
            IsLoading = true;
            try 
            {
                // The await resumes on the captured context, if there is one, before the bound
                // properties are set.
                var task = await InitTask();
                ParseInitResult(task.Item1, task.Item2);
            }
            catch (Exception ex) 
            {
                // Task.WaitAll wraps query failures in an AggregateException, and that exception
                // reaches this handler as is.
                DialogService.Toast(GetMessageForHttpException(ex));
            }
            IsLoading = false;
        }

        /// <summary>
        /// Returns as soon as the load has started, before any data arrives.
        /// </summary>
        public void InitAsync(long id) 
        {
            _id = id;
            RefreshAsync();
        }

        /// <summary>
        /// Both queries start before the wait, so they run concurrently. Task.Run keeps the
        /// blocking Task.WaitAll off the calling thread. Only the chef query receives the
        /// cancellation token.
        /// </summary>
        Task<Tuple<ChefDetailDto, LovTypeResultDto>> InitTask() 
        {
            return Task.Run(() => 
            {
                var querichefDetailTask = _chefService.QueryChefDetailAsync(_id, RequestCancellationTokenSource.Token);
                var lovTypeResultTask = _baseDataService.QueryLovValuesAsync(LovValuesQueryCondition);
                Task.WaitAll(querichefDetailTask, lovTypeResultTask);
                return new Tuple<ChefDetailDto, LovTypeResultDto>(querichefDetailTask.Result, lovTypeResultTask.Result);
            });
        }

        // 解析数据
        void ParseInitResult(ChefDetailDto detailDto, LovTypeResultDto lovTypeResultDto) 
        {
            // detailDto and lovTypeResultDto are dereferenced without null checks, so a null
            // result throws here and ends up in RefreshAsync's catch.
            ChefDetail = detailDto;
                    
            Name = detailDto.Name;
            PostionName = detailDto.PositionName;
            PhoneNumber = detailDto.ContactTel;
            Birthday = detailDto.BirthDate;
            OrgName = detailDto.OrgName;
            Corporation = detailDto.Corporation;
            Profile = detailDto.ChefProfile;
            Remark = detailDto.Remark;
            Hobby = detailDto.PersonalLike;
            // GradeSource becomes null when the grade code is not recognised.
            GradeSource = GetGradeSource(detailDto.Grade);

            var lovTypes = lovTypeResultDto.Items;

            // The null-conditional passes null when the chef has no codes of that kind. A null
            // lookup result is skipped below, which leaves the matching collection empty.
            var lovType1 = lovTypes.TakeWithTypeCode("ChefCuisineType").FindLovTypeWithCode(detailDto.ChefCuisineTypes?.ToArray());
            var lovType2 = lovTypes.TakeWithTypeCode("ChefProductLine").FindLovTypeWithCode(detailDto.ChefProductLines?.ToArray());
            var lovType3 = lovTypes.TakeWithTypeCode("ChefProductBrand").FindLovTypeWithCode(detailDto.ChefProductBrands?.ToArray());

            // Clearing before adding keeps a second refresh from duplicating items.
            CuisinesSource.Clear();
            ProductLinesSource.Clear();
            ProductBrandsSource.Clear();

            if (lovType1 != null)
            {
                CuisinesSource.AddRange(lovType1.Select(c =>
                {
                    return new Views.Base.GridButtonItem<LovTypeDto>(c, c.Name);
                }), NotifyCollectionChangedAction.Add);
            }

            if (lovType2 != null)
            {
                ProductLinesSource.AddRange(lovType2.Select(c =>
                {
                    return new Views.Base.GridButtonItem<LovTypeDto>(c, c.Name);
                }), NotifyCollectionChangedAction.Add);
            }

            if (lovType3 != null)
            {
                ProductBrandsSource.AddRange(lovType3.Select(c =>
                {
                    return new Views.Base.GridButtonItem<LovTypeDto>(c, c.Name);
                }), NotifyCollectionChangedAction.Add);
            }

            Photos.Clear();
            // A chef with no photo list ends up with an empty Photos collection.
            if (detailDto.ChefPhotos != null)
            {
                Photos.AddRange(detailDto.ChefPhotos.Select(p => p.PhotoPathUrl), NotifyCollectionChangedAction.Add);
            }
        }

        private ImageSource GetGradeSource(string gradeCode) 
        {
            // Enum.TryParse is case-sensitive here and fails on null or unknown names, which
            // returns null. A numeric string does parse, but it matches no case and also returns
            // null.
            if(Enum.TryParse<ChefGradeEnum>(gradeCode, out ChefGradeEnum gradeEnum))
            {
                switch (gradeEnum) 
                {
                    case ChefGradeEnum.JUNIOR_COOK: // 中式-厨师-初级
                        // The string converts implicitly to a file-based ImageSource.
                        return "icon_junior_chef";
                    case ChefGradeEnum.INTERMEDIATE_COOK: // 中式-厨师-中级
                        return "icon_intermediate_chef";
                    case ChefGradeEnum.SENIOR_COOK: // 中式-厨师-高级
                        return "icon_senior_chef";
                    case ChefGradeEnum.PIZZA_COOKTECHNICIAN:    // 披萨厨师-技师
                        return "icon_technician";
                    case ChefGradeEnum.PIZZA_COOKSENIOR_TECHNICIAN:    // 披萨厨师-高级技师
                        return "icon_senior_technician";
                }
            }
            return null;
        }
    }
}
