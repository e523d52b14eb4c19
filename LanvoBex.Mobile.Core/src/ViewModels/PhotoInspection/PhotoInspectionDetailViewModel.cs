/*
 * Backs a photo-inspection detail screen for one activity at one customer. It loads the customer
 * header, builds label/value rows that describe the activity, lists the recorded execution checks,
 * and submits a new check result. Id, BillTypeId and CustomerId must be set before Initialize,
 * which loads the customer first and then fetches the activity detail and the first page of checks
 * at the same time. RefreshCommand and a successful Submit refill the check list from page 1, and
 * LoadMoreCommand extends it; LoadMoreCommand and Submit share the IsBusy flag. A
 * CollectionChanged handler keeps the first and last flags on the execution items current as the
 * list changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Activities;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Request.Activities;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Sfa;
using LanvoBex.Mobile.Data.Models.Activities;
using Active = LanvoBex.Mobile.Component.Enums.MoudleDefine.Customer.Goods.List.Info.Function.Active;

namespace LanvoBex.Mobile.Core.ViewModels.PhotoInspection
{
    public class PhotoInspectionDetailViewModel : ViewModelBase
    {
        /// <summary>
        /// Both services are constructed directly in the constructor, so every instance talks to
        /// SfaService and CustomerService.
        /// </summary>
        private readonly ISfaService _sfaService;
        private readonly ICustomerService _customerService;

        /// <summary>
        /// Label/value rows for the detail tab. Only GetActivityDetailAsync fills this list, and it
        /// appends rows without clearing first.
        /// </summary>
        public ObservableCollection<ActivityDetailItemModel> DetailItems { get; } = new ObservableCollection<ActivityDetailItemModel>();
        /// <summary>
        /// Execution history rows. The list is cleared when page 1 is requested and appended to for
        /// later pages.
        /// </summary>
        public ObservableCollection<ActivityExecutionItemModel> ExecutionItems { get; } = new ObservableCollection<ActivityExecutionItemModel>();

        /// <summary>
        /// The 1-based page of the check list last requested. RefreshCommand resets it to 1, and
        /// LoadMoreCommand advances it and rolls it back when the request throws.
        /// </summary>
        private int CurrentPage { get; set; } = 1;

        public PhotoInspectionDetailViewModel()
        {
            _sfaService = new SfaService();
            _customerService = new CustomerService();

            // add item callback
            ExecutionItems.CollectionChanged += (sender, args) =>
            {
                // This runs on every change, including Clear, which leaves the list empty and is
                // skipped here. For example, adding a third item clears IsLastItem on index 1 and
                // sets it on index 2, while index 0 keeps IsFirstItem.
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

        #region Properties

        /// <summary>
        /// Id, BillTypeId and CustomerId identify the activity bill and the customer. They must be
        /// set before Initialize, and GetActivityCheckListAsync does nothing while any of them is
        /// 0.
        /// </summary>
        public long Id { get; set; }

        public long BillTypeId { get; set; }

        public long CustomerId { get; set; }

        private int _tabIndex;

        public int TabIndex
        {
            get => _tabIndex;
            set => SetProperty(ref _tabIndex, value);
        }

        private string _customerName;

        public string CustomerName
        {
            get => _customerName;
            set => SetProperty(ref _customerName, value);
        }

        private string _customerCode;

        public string CustomerCode
        {
            get => _customerCode;
            set => SetProperty(ref _customerCode, value);
        }

        private string _customerAddress;

        public string CustomerAddress
        {
            get => _customerAddress;
            set => SetProperty(ref _customerAddress, value);
        }

        /// <summary>
        /// Initialize copies these from the customer record. Unlike the text properties, they raise
        /// no change notification.
        /// </summary>
        public double Latitude { get; set; }

        public double Longitude { get; set; }

        private string _activityName;

        public string ActivityName
        {
            get => _activityName;
            set => SetProperty(ref _activityName, value);
        }

        /// <summary>
        /// Holds an ActivityCheckStatusEnum value as an int. Submit rejects values that are not
        /// members of that enum and resets this to 0 after a successful submit.
        /// </summary>
        private int _checkResult;

        public int CheckResult
        {
            get => _checkResult;
            set => SetProperty(ref _checkResult, value);
        }

        /// <summary>
        /// Feedback text. Submit requires it only when CheckResult is NotReached or NotExecute.
        /// </summary>
        private string _checkDesc;

        public string CheckDesc
        {
            get => _checkDesc;
            set => SetProperty(ref _checkDesc, value);
        }

        /// <summary>
        /// Drives the pull-to-refresh indicator. Only the RefreshCommand path that receives a
        /// non-null argument sets it.
        /// </summary>
        private bool _isRefreshing;
        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        #endregion

        #region Commands
        /// <summary>
        /// Each command property builds a new Command every time it is read.
        /// </summary>
        public override ICommand GobackCommand => new Command(async () => await NavigationHelper.PopPageAsync());

        public ICommand SwitchTabCommand => new Command(args =>
        {
            // A string argument is parsed with int.Parse, so a non-numeric string throws. An int
            // is used as is, and any other argument keeps the current tab.
            var tabIndex = args is string strValue ? int.Parse(strValue) : args is int intValue ? intValue : TabIndex;
            TabIndex = tabIndex;
        });

        public ICommand ChangeCheckResultCommand => new Command(args =>
        {
            // Uses the same argument handling as SwitchTabCommand, applied to the selected check
            // result.
            var checkResult = args is string strValue ? int.Parse(strValue) : args is int intValue ? intValue : CheckResult;
            CheckResult = checkResult;
        });

        public ICommand RefreshCommand => new Command(async args =>
        {
            // Resetting to 1 here makes a later LoadMoreCommand continue from page 2.
            CurrentPage = 1;

            // A null argument, which Submit passes, shows a loading dialog. Any other argument
            // uses IsRefreshing instead.
            if (args == null)
            {
                DialogService.ShowLoading("正在刷新...");

                await GetActivityCheckListAsync(1);

                DialogService.HideLoading();
            }
            else
            {
                IsRefreshing = true;

                await GetActivityCheckListAsync(1);

                IsRefreshing = false;
            }
        });

        public ICommand SubmitCommand => new Command(Submit);

        public ICommand LoadMoreCommand => new Command(async () =>
        {
            // Submit also sets IsBusy, so loading more is skipped while a submit is running, and a
            // submit is skipped while more items are loading.
            if (IsBusy)
            {
                return;
            }

            IsBusy = true;

            CurrentPage++;
            // The rollback runs only when the request throws. For example, going from page 2 to
            // page 3 and failing restores 2, so the next attempt asks for page 3 again. An empty
            // page or an early return leaves the page advanced.
            await GetActivityCheckListAsync(CurrentPage, () => CurrentPage--);

            IsBusy = false;
        });

        #endregion

        #region Public methods

        /// <summary>
        /// Because this is async void, callers cannot await it, and errors reach the user only
        /// through the toasts here. The customer is loaded first because a missing customer throws
        /// DataNotFoundException and skips the activity requests.
        /// </summary>
        public async void Initialize()
        {
            DialogService.ShowLoading("正在加载...");

            try
            {
                var customer = await _customerService.GetStandardCustomerAsync(CustomerId); // 客户信息加载

                if (customer == null)
                {
                    throw new DataNotFoundException("客户信息加载失败，请重试...");
                }

                CustomerName = customer.Name;
                CustomerCode = customer.Code;
                Latitude = customer.Latitude;
                Longitude = customer.Longitude;

                // The detail and the check list load concurrently. Only the detail call can throw
                // out to the catches below, because GetActivityCheckListAsync handles its own
                // errors.
                await Task.WhenAll(
                    GetActivityDetailAsync(),
                    GetActivityCheckListAsync(1)
                );
            }
            catch (RequestFailedException ex)
            {
                DialogService.HideLoading();

                ex.Track();

                // When the server supplies detail text, it is appended to the message. Otherwise
                // the exception supplies its own prompt text.
                if (ex.Error != null && string.IsNullOrEmpty(ex.Error.Details) == false)
                {
                    DialogService.Toast(ex.Message + "\r\n" + ex.Error.Details);
                }
                else
                {
                    DialogService.Toast(ex.GetPromptMessage());
                }
            }
            catch (DataNotFoundException ex)
            {
                ex.Track();

                DialogService.HideLoading();
                DialogService.Toast(ex.GetPromptMessage());
            }
            catch (Exception ex)
            {
                ex.Track();

                DialogService.HideLoading();
                DialogService.Toast("应用程序错误");
            }
            finally
            {
                // This also hides the loading dialog on success. Each catch block hides it first,
                // before showing its toast.
                DialogService.HideLoading();
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Builds DetailItems from the activity returned for Id and BillTypeId. The layout depends
        /// on the BillTypeId of the returned activity, not the one on this view model: 520159 and
        /// 520160 have their own row sets, and any other value gets the default set.
        /// </summary>
        private async Task GetActivityDetailAsync()
        {
            var activity = await _sfaService.GetActivityDetailAsync(Id, BillTypeId);

            if (activity == null)
            {
                throw new DataNotFoundException("活动信息加载失败，请重试...");
            }

            switch (activity.BillTypeId)
            {
                // For 520159, the title joins the promotion item type and the display position
                // with a space. This set adds rows for display position, spec, area and remark.
                case 520159:
                    {
                        ActivityName = activity.SpItemTypeName + " " + activity.ShowPosition;

                        DetailItems.Add(new ActivityDetailItemModel("活动时间", $"{activity.BeginDate:yyyy.MM.dd}-{activity.EndDate:yyyy.MM.dd}"));
                        DetailItems.Add(new ActivityDetailItemModel("活动品种", activity.ProdLineName + "/" + activity.BrandName + "/" + activity.BreedName));
                        DetailItems.Add(new ActivityDetailItemModel("陈列位置", activity.ShowPosition));
                        // The three amount rows appear only when FindAuth grants
                        // Active.ActivePriceCheck, and each branch repeats this check.
                        if (FunctionalAuthHelper.Instance.FindAuth(Active.ActivePriceCheck))
                        {
                            // F2 formats a value with two decimals, so an amount of 1200 displays
                            // as ￥1200.00.
                            DetailItems.Add(new ActivityDetailItemModel("总金额", $"￥{activity.Amount:F2}"));
                            DetailItems.Add(new ActivityDetailItemModel("经销/直销承担", $"￥{activity.AmountB:F2}"));
                            DetailItems.Add(new ActivityDetailItemModel("我司承担", $"￥{activity.AmountA:F2}"));
                        }

                        DetailItems.Add(new ActivityDetailItemModel("规格", activity.SpecName));
                        DetailItems.Add(new ActivityDetailItemModel("维度", activity.TypeName));
                        DetailItems.Add(new ActivityDetailItemModel("归属项目组", activity.ItemGroupName));
                        DetailItems.Add(new ActivityDetailItemModel("费用预算小类", activity.BGTypeName));
                        DetailItems.Add(new ActivityDetailItemModel("数量", $"{activity.Numbers:F2}"));
                        DetailItems.Add(new ActivityDetailItemModel("客户（经销/直销）", activity.CustCategory));
                        DetailItems.Add(new ActivityDetailItemModel("计划单号", activity.BGPlanNO));
                        DetailItems.Add(new ActivityDetailItemModel("申请部门", activity.ApplyOrgName));
                        DetailItems.Add(new ActivityDetailItemModel("申请人", activity.Biller));
                        DetailItems.Add(new ActivityDetailItemModel("促销项目类型", activity.SpItemTypeName));
                        DetailItems.Add(new ActivityDetailItemModel("单号", activity.BGAactapplyNo));
                        DetailItems.Add(new ActivityDetailItemModel("面积(m²)", $"{activity.ShowArea:F2}"));
                        DetailItems.Add(new ActivityDetailItemModel("备注", activity.Remark));

                        break;
                    }
                // For 520160, the title is the promotion item type alone, and this set has no
                // spec, position, area or remark rows.
                case 520160:
                    {
                        ActivityName = activity.SpItemTypeName;

                        DetailItems.Add(new ActivityDetailItemModel("活动时间", $"{activity.BeginDate:yyyy.MM.dd}-{activity.EndDate:yyyy.MM.dd}"));
                        DetailItems.Add(new ActivityDetailItemModel("活动品种", activity.ProdLineName + "/" + activity.BrandName + "/" + activity.BreedName));
                        if (FunctionalAuthHelper.Instance.FindAuth(Active.ActivePriceCheck))
                        {
                            DetailItems.Add(new ActivityDetailItemModel("总金额", $"￥{activity.Amount:F2}"));
                            DetailItems.Add(new ActivityDetailItemModel("经销/直销承担", $"￥{activity.AmountB:F2}"));
                            DetailItems.Add(new ActivityDetailItemModel("我司承担", $"￥{activity.AmountA:F2}"));
                        }
                        DetailItems.Add(new ActivityDetailItemModel("维度", activity.TypeName));
                        DetailItems.Add(new ActivityDetailItemModel("归属项目组", activity.ItemGroupName));
                        DetailItems.Add(new ActivityDetailItemModel("费用预算小类", activity.BGTypeName));
                        DetailItems.Add(new ActivityDetailItemModel("数量", $"{activity.Numbers:F2}"));
                        DetailItems.Add(new ActivityDetailItemModel("客户（经销/直销）", activity.CustCategory));
                        DetailItems.Add(new ActivityDetailItemModel("计划单号", activity.BGPlanNO));
                        DetailItems.Add(new ActivityDetailItemModel("申请部门", activity.ApplyOrgName));
                        DetailItems.Add(new ActivityDetailItemModel("申请人", activity.Biller));
                        DetailItems.Add(new ActivityDetailItemModel("促销项目类型", activity.SpItemTypeName));
                        DetailItems.Add(new ActivityDetailItemModel("单号", activity.BGAactapplyNo));

                        break;
                    }
                // Any other bill type uses the activity's own name as the title and adds rows for
                // terminal price, the three investment names joined by slashes, and description.
                default:
                    {
                        ActivityName = activity.Name;

                        DetailItems.Add(new ActivityDetailItemModel("活动时间", $"{activity.BeginDate:yyyy.MM.dd}-{activity.EndDate:yyyy.MM.dd}"));
                        DetailItems.Add(new ActivityDetailItemModel("活动品种", activity.ProdLineName + "/" + activity.BrandName + "/" + activity.BreedName));
                        if (FunctionalAuthHelper.Instance.FindAuth(Active.ActivePriceCheck))
                        {
                            DetailItems.Add(new ActivityDetailItemModel("总金额", $"￥{activity.Amount:F2}"));
                            DetailItems.Add(new ActivityDetailItemModel("经销/直销承担", $"￥{activity.AmountB:F2}"));
                            DetailItems.Add(new ActivityDetailItemModel("我司承担", $"￥{activity.AmountA:F2}"));
                        }
                        DetailItems.Add(new ActivityDetailItemModel("规格", activity.SpecName));
                        DetailItems.Add(new ActivityDetailItemModel("终端促销价", $"{activity.TerminalPrice:F2}"));
                        DetailItems.Add(new ActivityDetailItemModel("维度", activity.TypeName));
                        DetailItems.Add(new ActivityDetailItemModel("归属项目组", activity.ItemGroupName));
                        DetailItems.Add(new ActivityDetailItemModel("费用预算小类", activity.BGTypeName));
                        DetailItems.Add(new ActivityDetailItemModel("投入", activity.InvestTypeBName + "/" + activity.InvestTypeMName + "/" + activity.InvestTypeName));
                        DetailItems.Add(new ActivityDetailItemModel("数量", $"{activity.Numbers:F2}"));
                        DetailItems.Add(new ActivityDetailItemModel("客户（经销/直销）", activity.CustCategory));
                        DetailItems.Add(new ActivityDetailItemModel("计划单号", activity.BGPlanNO));
                        DetailItems.Add(new ActivityDetailItemModel("申请部门", activity.ApplyOrgName));
                        DetailItems.Add(new ActivityDetailItemModel("申请人", activity.Biller));
                        DetailItems.Add(new ActivityDetailItemModel("活动单号", activity.BGAactapplyNo));
                        DetailItems.Add(new ActivityDetailItemModel("活动描述", activity.Desc));
                        DetailItems.Add(new ActivityDetailItemModel("备注", activity.Remark));
                        break;
                    }
            }
        }

        /// <summary>
        /// Fetches one page of recorded checks and appends them as execution rows, passing
        /// int.MaxValue as the page size. Any exception is tracked and swallowed, and then
        /// failureAction lets the caller undo its page change.
        /// </summary>
        private async Task GetActivityCheckListAsync(int page, Action failureAction = null)
        {
            if (BillTypeId == 0 || Id == 0 || CustomerId == 0)
            {
                return;
            }

            // Because the list is cleared before the request, a failed or empty first page leaves
            // the list empty instead of showing the earlier rows.
            if (page == 1)
            {
                ExecutionItems.Clear();
            }

            try
            {
                // 执行情况
                var query = new ActivityCheckQueryDto
                {
                    BillTypeID = BillTypeId,
                    TableBillID = Id,
                    StandardShopID = CustomerId
                };

                var checks = await _sfaService.GetActivityCheckListAsync(query, page, int.MaxValue);

                // A null or empty result returns without calling failureAction.
                if (checks == null || checks.Count <= 0)
                {
                    return;
                }

                foreach (var check in checks)
                {
                    // Each check becomes one row. Its status text comes from GetCheckResultText
                    // using the check's own CheckType, and only the photo URLs are kept.
                    var item = new ActivityExecutionItemModel
                    {
                        Title = check.CheckTypeName,
                        Description = check.CheckRemark,
                        UserName = check.UserName,
                        UserAccount = check.UserAccount,
                        Role = check.UserTypeName,
                        Time = check.CheckTime,
                        Result = GetCheckResultText(check.CheckStatus, check.CheckType),
                        Photos = check.Photos.Select(t => t.PhotoUrl).ToList()
                    };

                    ExecutionItems.Add(item);
                }
            }
            catch (Exception ex)
            {
                ex.Track();

                failureAction?.Invoke();
            }
        }

        /// <summary>
        /// Together with IsBusy, this guards Submit. WaitAsync is called with a 10-second timeout.
        /// </summary>
        private readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1);
        /// <summary>
        /// Validates the selected result, posts it as a new check, then resets the form and reloads
        /// the list. The early validation returns sit inside the try block, so the finally block
        /// still clears IsBusy and releases the semaphore.
        /// </summary>
        private async void Submit()
        {
            #region validate

            if (IsBusy)
            {
                return;
            }

            IsBusy = true;

            await _semaphoreSlim.WaitAsync(TimeSpan.FromSeconds(10));

            try
            {
                // 执行结果为空
                if (!Enum.IsDefined(typeof(ActivityCheckStatusEnum), CheckResult))
                {
                    DialogService.Toast("请选择执行情况");
                    return;
                }

                // NotReached and NotExecute need feedback text. Only a null or empty CheckDesc is
                // rejected, so whitespace alone passes.
                if (CheckResult == (int)ActivityCheckStatusEnum.NotReached || CheckResult == (int)ActivityCheckStatusEnum.NotExecute)
                {
                    // 如果执行结果选择的是未完成,请注明原因
                    if (string.IsNullOrEmpty(CheckDesc))
                    {
                        DialogService.Toast("请填写反馈");
                        return;
                    }
                }
                #endregion

                // The check is sent with CheckType 2, which GetCheckResultText maps through
                // ActivityCheckStatusEnum. It also carries ShopType 1, the local current time and
                // an empty photo list.
                var activityCheckCreateDto = new ActivityCheckCreateDto
                {
                    CheckType = 2,
                    TableBillID = Id,
                    BillTypeID = BillTypeId,
                    CheckStatus = CheckResult,
                    CheckRemark = CheckDesc,
                    CheckTime = DateTime.Now,
                    ShopType = 1,
                    ShopID = CustomerId,
                    Photos = new List<ActivityCheckPhotoDto>()
                };

                DialogService.ShowLoading("正在提交，请稍后...");

                // 提交活动执行
                var result = await _sfaService.CreateActivityCheckAsync(activityCheckCreateDto);

                // A false result is turned into a plain Exception, so the generic catch below
                // shows the save-failed toast.
                if (!result)
                {
                    throw new Exception();
                }
                DialogService.HideLoading();
                await Task.Delay(100);

                await DialogService.AlertAsync("提交成功");

                // 清空页面内容
                CheckResult = 0;
                CheckDesc = string.Empty;

                // The form is cleared before this refresh so another result can be entered.
                // Execute(null) takes RefreshCommand's loading-dialog path and reloads from page
                // 1.
                RefreshCommand.Execute(null);
            }
            catch (RequestFailedException ex)
            {
                // Uses the same message handling as the matching catch in Initialize.
                DialogService.HideLoading();

                ex.Track();

                if (ex.Error != null && string.IsNullOrEmpty(ex.Error.Details) == false)
                {
                    DialogService.Toast(ex.Message + "\r\n" + ex.Error.Details);
                }
                else
                {
                    DialogService.Toast(ex.GetPromptMessage());
                }
            }
            catch (Exception ex)
            {
                DialogService.HideLoading();

                ex.Track();

                DialogService.Toast("保存失败，请稍后重试");
            }
            finally
            {
                IsBusy = false;
                _semaphoreSlim.Release(1);
            }
        }

        /// <summary>
        /// Check types 1 and 2 share ActivityCheckStatusEnum, and type 3 uses
        /// ActivityRennorixCheckStatusEnum. Any other type gives an empty string. A status with no enum
        /// member prints as its number.
        /// </summary>
        internal static string GetCheckResultText(int status, int type)
        {
            // Type 2 is the CheckType that Submit sends, so newly submitted checks show their
            // status through ActivityCheckStatusEnum.
            switch (type)
            {
                case 1:
                    return ((ActivityCheckStatusEnum)status).ToString();
                case 2:
                    return ((ActivityCheckStatusEnum)status).ToString();
                case 3:
                    return ((ActivityRennorixCheckStatusEnum)status).ToString();
                default:
                    return string.Empty;
            }
        }

        #endregion
    }
}
