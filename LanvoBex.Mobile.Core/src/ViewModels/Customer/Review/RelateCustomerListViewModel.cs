/*
 * Lists existing customers that the customer under review, SourceCustId, can be linked to. The
 * list is filtered by SearchText as a code or name and queried around a single device location
 * fix. Loading page 1 awaits a new fix and keeps it only if it is valid. Later pages reuse that
 * fix, and 0 is sent for both coordinates when none is held. StartRelateCommand asks for
 * confirmation and sends the link request. Only when that request completes without an exception
 * is RelateSucceed invoked, so the caller can react to the link.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Models.Customer.ShopReview;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer.Review;
using LanvoBex.Mobile.Data.Request.Customer.Review;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Review
{
    public class RelateCustomerListViewModel : BaseListPagingViewModel<CustomerReviewDto, ShopRelateCustomerItemModel>
    {
        private ICustomerService _customerService;
        private AMapLocationInfo _locationInfo;//地理位置信息
        /// <summary>
        /// Set to give one fix without an address lookup. Dispose releases and clears it.
        /// </summary>
        private ALocation.LocationClient _lcaotionClient = new ALocation.LocationClient() { Option = new ALocation.LocationOption() { IsNeedAddress = false, IsLocationOnce = true } };

        public RelateCustomerListViewModel()
        {
            _customerService = GetService<ICustomerService>();
        }


        /// <summary>
        /// Invoked only after the relate request finishes without throwing, and after the success
        /// toast.
        /// </summary>
        public Action RelateSucceed { get; set; }

        /// <summary>
        /// 审核客户的id
        /// </summary>
        public long SourceCustId { get; set; }
        public AMapLocationInfo LocationInfo
        {
            get { return _locationInfo; }
            private set
            {
                // A null result or a non-zero ErrorCode is dropped, so the previous fix, possibly
                // null, is kept.
                if (value != null && value.ErrorCode == 0)
                {
                    _locationInfo = value;
                }
            }
        }


        /// <summary>
        /// Read as CodeOrName on every page request. Changing it affects only the loads that
        /// follow.
        /// </summary>
        public string SearchText { get; set; }


        public override void OnPageCreated()
        {

            // The refresh is started without awaiting, before the base handler runs.
            RefreshAsync();
            base.OnPageCreated();
        }


        /// <summary>
        /// 开始关联
        /// </summary>
        public ICommand StartRelateCommand
        {
            get
            {
                return new AsyncCommand<ShopRelateCustomerItemModel>(async (model) =>
                {
                    //开始关联
                    var sure = await UserDialogs.Instance.ConfirmAsync("提示：当前客户与门店版新增门店为同一门店，是否确认关联？", null, "是", "否");

                    if (!sure) return;
                    // The loading indicator is hidden on both paths. The catch hides it and
                    // returns, so the success toast and callback are skipped.
                    UserDialogs.Instance.ShowLoading("正在关联...");
                    try
                    {
                        // SourceCustId is the customer under review and the tapped item is the
                        // target. The item's IsUseShopPhotos choice is sent with them.
                        await _customerService.ReviewRelateCustomerAsync(new RelateCustomerParam() { SrcCustId = SourceCustId, TargetCustId = model.CustomerId, IsUseShopPhotos = model.IsUseShopPhotos });
                    }
                    catch (Exception e)
                    {
                        UserDialogs.Instance.HideLoading();

                        // The message from GetMessageForHttpException is shown after the failure
                        // prefix.
                        UserDialogs.Instance.Toast("关联失败：" + GetMessageForHttpException(e));
                        return;
                    }
                    UserDialogs.Instance.HideLoading();
                    UserDialogs.Instance.Toast("关联成功！");
                    RelateSucceed?.Invoke();
                });
            }
        }



        private async Task StartLocateAsync()
        {
            LocationInfo = await _lcaotionClient.StartLocationAsync(RequestCancellationTokenSource.Token);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // The client is released after base cleanup. Clearing it lets a repeated Dispose call
            // skip the client through the null check.
            _lcaotionClient?.Dispose();
            _lcaotionClient = null;
        }
        protected override Func<List<CustomerReviewDto>, Task<List<ShopRelateCustomerItemModel>>> Convertor => result =>
        {
            // A null DTO list gives a null result, not an empty list.
            return Task.FromResult(result?.Select(ConvertByDto).ToList());
        };


        private ShopRelateCustomerItemModel ConvertByDto(CustomerReviewDto dto)
        {
            // A null IsRelFcCust counts as false. Coordinates stay nullable here, and Run is
            // called as each item is built.
            return new ShopRelateCustomerItemModel(this)
            {
                PhotoPath = dto.FullPhotoPath,
                CustomerName = dto.Name,
                CustomerId = dto.Id,
                CustomerType = (CpCustomerType)dto.CustTypeId,
                CustomerTypeName = dto.CustTypeName,
                CustomerCode = dto.Code,
                ChannelType = (CpChannelType)dto.CustChannelTypeId,
                BusinessLine = (BusinessLineEnum)dto.BussLineId,
                IsZalnotixActived = dto.IsRelFcCust.GetValueOrDefault(),
                Address = dto.CustAddr,
                Latitude = (double?)dto.Latitude,
                Longitude = (double?)dto.Longitude
            }.Run();

        }

        protected override async Task<List<CustomerReviewDto>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            // Only the first page gets a new fix. Later pages query with the fix already held.
            if (pageNumber == 1)
            {
                await StartLocateAsync();
            }
            var reqCond = new RelateCustomerQueryCondition
            {
                Latitude = LocationInfo?.Latitude ?? 0,
                Longitude = LocationInfo?.Longitude ?? 0,
                CodeOrName = SearchText
            };
            var task = _customerService.QueryReviewRelateCustomerListAsync(reqCond, new QueryPageParams(pageNumber, PageSize), cancellationToken);

            // Unwraps the paged response to its Items list, which is what the base class expects.
            return await task.ContinueWith(task => task.Result.Items, cancellationToken);
        }
    }
}
