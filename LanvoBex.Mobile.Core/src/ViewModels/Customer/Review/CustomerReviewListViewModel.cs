/*
 * Shows a paged list of customers waiting for review. The list is queried against a single device
 * location fix, and each item offers three actions: void it, link it to an existing customer, or
 * review it on a page chosen by business line. Loading page 1 first awaits a new fix. The query
 * then sends that fix's latitude and longitude, or 0 when no valid fix is held. When a valid fix
 * arrives, Run is called again on every loaded item. Each successful action removes its item from
 * ItemsSource. Failures are reported through MessageAction or left silent, depending on the
 * action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models.Customer.ShopReview;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Core.Views.Customer.Review;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer.Review;
using LanvoBex.Mobile.Data.Request.Customer.Review;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Review
{
    /// <summary>
    /// The base class pages CustomerReviewDto results, and Convertor turns each one into a
    /// CustomerReviewItemModel.
    /// </summary>
    public class CustomerReviewListViewModel : BaseListPagingViewModel<CustomerReviewDto, CustomerReviewItemModel>
    {
        private ICustomerService _customerService;
        private AMapLocationInfo _locationInfo;//定位信息，可能为空
        /// <summary>
        /// Set to give one fix without an address lookup. This one client is reused every time page
        /// 1 is loaded.
        /// </summary>
        private LanvoBex.Mobile.Core.ALocation.LocationClient _locationClient = new Core.ALocation.LocationClient() { Option = new ALocation.LocationOption() { IsLocationOnce = true, IsNeedAddress = false } };
        public CustomerReviewListViewModel()
        {
            _customerService = GetService<ICustomerService>();
        }

        public Action<string> MessageAction { get; set; }
        public override void OnPageCreated()
        {
            // RefreshAsync is not awaited, so page creation returns before the first load and its
            // location fix have finished.
            RefreshAsync();
        }
        private async Task StartLocationAsync()
        {
            // Shares the request token, so cancelling it also abandons the wait for a fix. An
            // unusable result is filtered out by the LocationInfo setter.
            LocationInfo = await _locationClient.StartLocationAsync(RequestCancellationTokenSource.Token);
        }

        /// <summary>
        /// 地理位置
        /// </summary>
        public AMapLocationInfo LocationInfo
        {
            get { return _locationInfo; }
            private set
            {
                // A null result or a non-zero ErrorCode is ignored, so a failed attempt never
                // replaces the last valid fix, which may still be null.
                if(value != null && value.ErrorCode == 0)
                {
                    _locationInfo = value;
                    //开始计算距离
                    if (ItemsSource.Any())
                    {
                        // Items converted before this fix arrived have Run called again, so every
                        // loaded item gets the same rerun as newly built ones.
                        foreach (var item in ItemsSource)
                        {
                            item.Run();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 作废
        /// </summary>
        public ICommand InvalidCommand
        {
            get
            {
                // A new command instance is built each time the property is read.
                return new AsyncCommand<CustomerReviewItemModel>(async (model) =>
                {
                    // While a void request for this item is in flight, further taps on it are
                    // ignored.
                    if (model.IsInvaliding) return;

                    bool isSure = await UserDialogs.Instance.ConfirmAsync("是否作废？", null, "是", "否");
                    if (!isSure) return;
                    try
                    {
                        model.IsInvaliding = true;
                        // Only CustomerId is sent. If the service returns false, the item stays in
                        // the list and no message is shown.
                        var isOk = await _customerService.InvalidCustomerReviewAsync(model.CustomerId, RequestCancellationTokenSource.Token);
                        if (isOk)
                        {
                            DialogService.Toast("已作废");
                            ItemsSource.Remove(model);
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception, including cancellation, is reported as a network failure.
                        MessageAction?.Invoke("作废失败,请检查网络连接");
                    }
                    // The flag is reset after both success and failure so the action can be tried
                    // again. On success the item has already left the list.
                    model.IsInvaliding = false;
                });
            }
        }
        /// <summary>
        /// 关联已有客户
        /// </summary>
        public ICommand FindExistedShopCommand
        {
            get
            {
                return new AsyncCommand<CustomerReviewItemModel>((model) =>
                {
                    // The pushed page gets a callback that shows the success toast and removes
                    // this item once the relation is done.
                    return NavigationHelper.PushPageAsync(new RelateCustomerListPage(model.CustomerId, () =>
                    {
                        ReviewSucceed(model);
                    }));

                });
            }
        }

        public ICommand ReviewCommand
        {
            get
            {
                return new AsyncCommand<CustomerReviewItemModel>((model) =>
                {
                    // The popup returns the chosen business line, branch, distributor and channel
                    // details. Routing below depends only on BusinessLineId.
                    return NavigationHelper.PushPopupAsync(new SelectBusinessLinePop(result =>
                    {
                        if (result.BusinessLineId == (long)BusinessLineEnum.Fb)
                        {
                            // Fb opens the add-customer flow in review mode, and ReviewSucceed is
                            // its completion callback.
                            AddCustomerPage.Review(model.CustomerId, new ReviewCustomerArg()
                            {
                                BranchId = result.BranchId,
                                BranchName = result.BranchName,
                                BusinessLineId = result.BusinessLineId,
                                BusinessLineName = result.BusinessLineName,
                                DistributorId = result.DistributorId
                            }, () => ReviewSucceed(model));
                        }
                        else if (result.BusinessLineId == (long)BusinessLineEnum.Cp)
                        {
                            // Cp also passes company and channel-type fields. A null ChannelTypeId
                            // becomes 0 through GetValueOrDefault.
                            LanvoBex.Mobile.Core.Views.Customer.Cp.Edit.Review(model.CustomerId, new ViewModels.Customer.Cp.StartupCallbackArgs()
                            {
                                BranchId = result.BranchId,
                                BranchName = result.BranchName,
                                BusinessLineCode = result.BusinessLineCode,
                                BusinessLineId = result.BusinessLineId,
                                BusinessLineName = result.BusinessLineName,
                                CompanyId = result.CompanyId,
                                CustChannelTypeId = result.ChannelTypeId.GetValueOrDefault(),
                                CustChannelTypeCode = result.ChannelTypeCode,
                                CustChannelTypeName = result.ChannelTypeName,
                                DistributorId = result.DistributorId

                            }, async () =>
                            {
                                // On the Cp path a page is popped here before the item is removed,
                                // which the Fb callback does not do.
                                await NavigationHelper.PopPageAsync();
                                ReviewSucceed(model);
                            });
                        }
                        else
                        {
                            // Any other business line is only reported, and no page is opened.
                            MessageAction?.Invoke("不支持该类门店审核");
                        }

                    }));
                });
            }
        }

        protected override Func<List<CustomerReviewDto>, Task<List<CustomerReviewItemModel>>> Convertor => dtos =>
        {
            // A null DTO list gives a null result, not an empty list. Conversion is synchronous,
            // so the result is wrapped with Task.FromResult.
            return Task.FromResult(dtos?.Select(ConvertByDto).ToList());
        };

        private void ReviewSucceed(CustomerReviewItemModel model)
        {
            DialogService.Toast("审核成功！");
            ItemsSource.Remove(model);
        }

        private void RelateSucceed(CustomerReviewItemModel model)
        {
            ItemsSource.Remove(model);
        }

        private CustomerReviewItemModel ConvertByDto(CustomerReviewDto dto)
        {
            // Run is called on each item as it is built and returned in the same expression.
            // LocationInfo calls it again when a later fix arrives.
            return new CustomerReviewItemModel(this)
            {
                PhotoPath = dto.FullPhotoPath,
                CustomerName = dto.Name,
                CustomerId = dto.Id,
                Linkman = dto.CustContactor,
                Phone = dto.ContactTel,
                Address = dto.CustAddr,
                Latitude = (double)dto.Latitude,
                Longitude = (double)dto.Longitude
            }.Run();
        }

        protected override async Task<List<CustomerReviewDto>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            // Only the first page gets a new fix, so later pages of the same refresh are queried
            // with the same coordinates.
            if (pageNumber == 1)
            {
                await StartLocationAsync();
            }

            // With no valid fix, both coordinates are sent as 0.
            var task = _customerService.QueryCustomerReviewListAsync(new CustomerReviewQueryCondition
            {
                Latitude = LocationInfo?.Latitude ?? 0,
                Longitude = LocationInfo?.Longitude ?? 0,
            }, new QueryPageParams(pageNumber, PageSize), cancellationToken);
            // Unwraps the paged response to its Items list, which is what the base class expects.
            return await task.ContinueWith(task => task.Result.Items, cancellationToken);
        }
    }
}
