/*
 * Fetches the employee's incentive contract, reduces it to a BindBankStatus, and sends the user to
 * an alert or a page according to that status. One shared instance keeps the last fetched contract
 * and status in IncentiveContractDto and BindBankStatus. GotoDetailPage branches on that stored
 * status instead of fetching again, so GetEmployeeIncentiveContractAsync has to run first.
 * GetReimbursementInfoAsync and GetIncentiveContractContentAsync are separate calls through the
 * same data service. The three fetching methods catch their own exceptions and record them in
 * IsError instead of throwing to the caller.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.ViewModels.EmployeesIncentiveActives;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.EmployeesIncentiveActives;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Models.EmployeesIncentiveActives;
using LanvoBex.Mobile.Data.Request.EmployeesIncentiveActives;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Helpers;

namespace LanvoBex.Mobile.Core.Services
{
    public class EmployeesIncentiveContractService
    {
        private IBaseDataService _baseService;
        /// <summary>
        /// Set to true by any fetching method that throws. Only GetEmployeeIncentiveContractAsync
        /// sets it back to false, and only once a record has come back without the update flag.
        /// </summary>
        public bool IsError = false;

        /// <summary>
        /// Lazy builds the single shared instance the first time Instance is read, and its default
        /// mode makes that first creation thread-safe.
        /// </summary>
        private static readonly Lazy<EmployeesIncentiveContractService> LazyInstance  = new Lazy<EmployeesIncentiveContractService>(() =>
        {
            return new EmployeesIncentiveContractService();
        });

        public static EmployeesIncentiveContractService Instance { get => LazyInstance.Value; }
        
        /// <summary>
        /// Replaced by each fetch result, including null when the server returns no contract.
        /// </summary>
        public EmployeeIncentiveContractDto IncentiveContractDto { get; set; } = new EmployeeIncentiveContractDto();
        
        /// <summary>
        /// The last status computed by GetEmployeeIncentiveContractAsync; GotoDetailPage and its
        /// alert callback read it at the moment they run.
        /// </summary>
        public BindBankStatus BindBankStatus { get; set; }
        
        public EmployeesIncentiveContractService()
        {
            _baseService = new BaseDataService();
        }

        /// <summary>
        /// The checks run in a fixed order and the first match wins; it sets BindBankStatus and
        /// passes it to responseAction once. When the call throws, BindBankStatus keeps its
        /// previous value and responseAction is not called. Example: a record with a card number,
        /// SignedOn set and ExpiredOn equal to today passes every check and yields Sucess, because
        /// the expiry day itself still counts as valid.
        /// </summary>
        public async Task GetEmployeeIncentiveContractAsync(Action<BindBankStatus> responseAction,
            CancellationToken cancellationToken = default)
        {
            try
            {
                EmployeeIncentiveContractDto data = await _baseService.GetEmployeeIncentiveContractAsync(cancellationToken);
                IncentiveContractDto = data;
                // 首次进入，展示"开启月月领"
                if (data == null)
                {
                    BindBankStatus = BindBankStatus.StartingBindBankCard;
                    responseAction?.Invoke(BindBankStatus);
                    return;
                }
                
                // 强制更新协议 展示"月月领协议更新"
                if (data.IsUpdate)
                {
                    BindBankStatus = BindBankStatus.AgreementUpdate;
                    responseAction?.Invoke(BindBankStatus);
                    return;
                }
                
                // Reached only when a record exists and is not flagged for update; the two
                // branches above return without touching IsError.
                IsError = false;
                // 未填写银行卡号，展示"开启月月领"
                if (string.IsNullOrEmpty(data.BankCardNo))
                {
                    BindBankStatus = BindBankStatus.StartingBindBankCard;
                    responseAction?.Invoke(BindBankStatus);
                    return;
                }
                // 未签署协议，展示"签署月月领协议"
                if (data.SignedOn == null)
                {
                    BindBankStatus = BindBankStatus.SignAgreement;
                    responseAction?.Invoke(BindBankStatus);
                    return;
                }
                
                // 月月领协议有效期已过 展示"月月领续签"
                if (data.ExpiredOn < DateTime.Today)
                {
                    BindBankStatus = BindBankStatus.AgreementOverDate;
                    responseAction?.Invoke(BindBankStatus);
                    return;
                }

                // 完成绑卡、签署协议且没过期，跳转到下一个页面
                if (!string.IsNullOrEmpty(data.BankCardNo) && data.SignedOn != null &&
                    data.ExpiredOn >= DateTime.Today)
                {
                    BindBankStatus = BindBankStatus.Sucess;
                    responseAction?.Invoke(BindBankStatus);
                    return;
                }
            }
            catch (Exception)
            {
                // The exception is swallowed with no toast, unlike the other two fetches.
                IsError = true;
            }
        }

        /// <summary>
        /// Shows ReimbursementAlertView only when the server returns at least one entry; a null or
        /// empty list returns quietly.
        /// </summary>
        public async Task GetReimbursementInfoAsync(CancellationToken cancellationToken = default)
        {
            try
            {
                List<ReimbursementDto> data = await _baseService.GetReimbursementInfoAsync(cancellationToken);
                if (data == null || data.Count == 0)
                {
                    return;
                }

                ReimbursementAlertView alert = new ReimbursementAlertView(data);
                // The returned task completes only after the alert's ShowAsync completes.
                await alert.ShowAsync();
            }
            catch (Exception e)
            {
                IsError = true;
                // Failures are shown as a toast at the top of the screen, using the exception's
                // prompt text.
                UserDialogs.Instance.Toast(e.GetPromptMessage(), ToastPosition.Top);
            }
        }
        
        /// <summary>
        /// Wraps name and idCard in a preview request and hands the returned contract text to
        /// responseAction. On failure the callback is not invoked and a toast is shown instead.
        /// </summary>
        public async Task GetIncentiveContractContentAsync(string name, string idCard, Action<string> responseAction,
            CancellationToken cancellationToken = default)
        {
            // Hidden in the finally block, so the indicator is removed on success, on a failed
            // request, and when the callback throws.
            UserDialogs.Instance.ShowLoading();
            try
            {
                IncentiveContractPreviewDto dto = new IncentiveContractPreviewDto()
                {
                    Name = name,
                    IdCardNo = idCard
                };
                string data = await _baseService.GetIncentiveContractContentAsync(dto, cancellationToken);

                responseAction?.Invoke(data);
            }
            catch (Exception e)
            {
                IsError = true;

                UserDialogs.Instance.Toast(e.GetPromptMessage(), ToastPosition.Top);
            }
            finally
            {
                UserDialogs.Instance.HideLoading();
            }
        }
        
        /// <summary>
        /// isAllowEdit skips the status switch and always opens the bank editor in edit mode.
        /// Otherwise the stored BindBankStatus picks the target: five statuses show an alert,
        /// SignAgreement opens the bank page, Sucess opens the page built by activityPage, and any
        /// other status does nothing.
        /// </summary>
        public async Task GotoDetailPage(Func<Page> activityPage, bool isAllowEdit = false ,Action refreshAction = null)
        {
            if (isAllowEdit)
            {
                await NavigationHelper.PushPageAsync(new AddOrEditBankPage(BindBankStatus, isAllowEdit, refreshAction));
                return;
            }

            switch (BindBankStatus)
            {
                case BindBankStatus.StartingBindBankCard:
                case BindBankStatus.SignAgreementComplete:
                case BindBankStatus.AgreementOverDate:
                case BindBankStatus.FillBankInfo:
                case BindBankStatus.AgreementUpdate:
                    // SignSuccessFunc reads BindBankStatus when the alert calls it, not when the
                    // alert is built, so the status at that later moment decides the result.
                    BindBankCardMeassageAlertView alert = new BindBankCardMeassageAlertView(BindBankStatus)
                    {
                        SignSuccessFunc = async () =>
                        {
                            // Returns true only after navigating to the activity page for an
                            // expired or updated agreement. For the other three statuses, or when
                            // no page factory is given, it returns false and does not navigate.
                            if (activityPage == null ||
                                (BindBankStatus != BindBankStatus.AgreementOverDate &&
                                 BindBankStatus != BindBankStatus.AgreementUpdate))
                            {
                                return false;
                            }

                            await NavigationHelper.PushPageAsync(activityPage.Invoke());
                            return true;
                        }
                    };
                    await alert.ShowAsync();

                    break;
                case BindBankStatus.SignAgreement:
                    await NavigationHelper.PushPageAsync(new AddOrEditBankPage(BindBankStatus, false, refreshAction)
                    {
                        SuccessFunc = () =>
                        {
                            // This page's SuccessFunc always reports false.
                            return Task.FromResult(false);
                        }
                    });
                    break;
                case BindBankStatus.Sucess:
                    // The page factory is called here only for Sucess.
                    await NavigationHelper.PushPageAsync(activityPage.Invoke());
                    break;
            }
        }
    }
}
