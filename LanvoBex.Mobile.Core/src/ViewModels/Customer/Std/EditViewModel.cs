/*
 * Loads one standard customer by Id into Customer, TerminalCustomers and the inherited Images
 * list, lets the user take a new GPS fix, and saves the remark, coordinates and photos back.
 * Initialize must run first: it rejects a non-positive Id, fetches the record through the customer
 * service and marks each existing photo as remote. LocateCommand only overwrites Customer.Latitude
 * and Longitude. SaveCommand runs Update, which calls UploadImageAsync to upload local photos
 * before sending the update, then raises the customer-changed event and either runs CompleteAction
 * or pops the page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Service;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Interfaces;
using System.Threading;
using System.Diagnostics;
using System.Collections.ObjectModel;
using LanvoBex.Mobile.Core.Controls.AddPhoto;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Customer.Common;
using LanvoBex.Mobile.Logging;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Command = Xamarin.Forms.Command;
using static LanvoBex.Mobile.Component.Enums.MoudleDefine.Customer.Goods.List.Info.Function.Detail;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Std
{
    public class EditViewModel : EditBaseViewModel
    {
        public CustomerBaseInfoViewModel Customer { get; } = new CustomerBaseInfoViewModel();
        public ObservableCollection<CustomerInStandardCustomerDto> TerminalCustomers { get; } = new ObservableCollection<CustomerInStandardCustomerDto>();

        /// <summary>
        /// Saving is offered only when the functional-auth lookup for SaveEnabled succeeds.
        /// </summary>
        public override bool CanSave => FunctionalAuthHelper.Instance.FindAuth(SaveEnabled);

        private readonly ICustomerService _service;
        private readonly IFileService _fileService;
        /// <summary>
        /// Configured for a single fix without address lookup; it is reused by every locate and
        /// released in Dispose.
        /// </summary>
        private LocationClient _locationClient;

        public EditViewModel()
        {
            _locationClient = new LocationClient
            {
                Option = new LocationOption
                {
                    IsNeedAddress = false,
                    IsLocationOnce = true
                }
            };
            _service = GetService<ICustomerService>();
            _fileService = GetService<IFileService>();
        }

        /// <summary>
        /// Each read of the property builds a new Command instance.
        /// </summary>
        public ICommand SaveCommand => new Command(() =>
        {
            Logger.Debug("保存标准客户，Network：{NetworkAccess}", Xamarin.Essentials.Connectivity.NetworkAccess);

            // Update is async void and returns at its first await; it sends the change event itself
            // once the save has succeeded.
            Update();
        });

        public ICommand LocateCommand => new AsyncCommand(async () =>
        {
            try
            {
                // The token cancels the locate attempt after 10 seconds.
                CancellationTokenSource cts = new CancellationTokenSource(TimeSpan.FromSeconds(10));
                var info = await _locationClient.StartLocationAsync(cts.Token).IgnoreExceptionAsync();

                // A null result or a non-success error code is turned into an exception, so both
                // failure kinds end in the same tracking and toast, and the existing coordinates
                // stay untouched.
                if (info != null && info.ErrorCode == LocationErrorCode.Success)
                {
                    Customer.Latitude = info.Latitude;
                    Customer.Longitude = info.Longitude;
                }
                else
                    throw new Exception();
            }
            catch (Exception e)
            {
                e.Track();
                DialogService.Toast("定位失败");
            }
        });

        protected override void Dispose(bool disposing)
        {
            _locationClient.Dispose();

            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Runs as async void, so callers cannot await it; all failures after the Id check are
        /// handled inside.
        /// </summary>
        public override async void Initialize()
        {
            // Forwards any change inside Customer as a change of the Customer property itself, so
            // bindings on its members refresh.
            Customer.PropertyChanged += (_, __) =>
            {
                RaisePropertyChanged(nameof(Customer));
            };

            // A non-positive Id cannot name a customer, so the page alerts and closes before any
            // service call.
            if ((long)this.Id <= 0)
            {
                await DialogService.AlertAsync("参数错误，无法查询客户信息");
                await NavigationHelper.PopPageAsync();
                return;

            }

            try
            {
                DialogService.ShowLoading("正在加载...");
                var customer = await _service.GetStandardCustomerAsync((long)this.Id);
                // A missing customer is handled apart from exceptions; returning inside try still
                // runs finally, so the loading dialog is hidden.
                if (customer is null)
                {
                    await DialogService.AlertAsync("客户不存在");
                    await NavigationHelper.PopPageAsync();
                    return;
                }

                Customer.Name = customer.StandardCustomerName;
                Customer.Code = customer.StandardCustomerCode;
                Customer.CustChannelTypeName = customer.StandardCustomerChannel;
                Customer.CustChannelTypeId = customer.StandardCustomerChannelId;
                Customer.CustChannelTypeCode = customer.StandardCustomerChannelCode;
                Customer.CustTypeName = customer.StandardCustomerType;
                Customer.CustTypeId = customer.StandardCustomerTypeId;
                Customer.CustLevelName = customer.StandardCustomerLevel;
                Customer.CustLevelId = customer.StandardCustomerLevelId;
                Customer.Address = customer.Address;
                Customer.CustSystemName = customer.StandardCustomerSystem;
                // A missing system id becomes the default value 0.
                Customer.CustSystemId = customer.StandardCustomerSystemId.GetValueOrDefault();
                Customer.RegionName = customer.Region;
                Customer.RegionId = customer.RegionId;
                Customer.Remark = customer.Remark;
                Customer.Latitude = customer.Latitude;
                Customer.Longitude = customer.Longitude;
                Customer.ShopArea = customer.TakeArea;
                Customer.OilShelfCount = customer.OilShelfNum;
                Customer.IndependentCashier = customer.IndependentCheckstand;
                Customer.OilPromotion = customer.OilGroundPromotion;

                // Cleared first so that loading again does not duplicate terminal customers.
                TerminalCustomers.Clear();
                if (customer.CustomerList != null && customer.CustomerList.Count > 0)
                {
                    foreach (var item in customer.CustomerList)
                    {
                        TerminalCustomers.Add(item);
                    }
                }

                if (customer.PhotoList != null && customer.PhotoList.Count > 0)
                {
                    foreach (var photo in customer.PhotoList)
                    {
                        // Existing photos are flagged remote and keep their key, type and URL in
                        // RemotePhotoExtra, so UploadImageAsync passes them back without uploading
                        // them again.
                        Images.Add(new ShowPhoto
                        {
                            PhotoPath = photo.GetLocalPhotoPath(),
                            PhotoId = photo.Id,
                            IsRemotePath = true,
                            RemotePhotoExtra = new CustomerPhotoDto
                            {
                                PhotoPath = photo.PhotoKey,
                                PhotoTypeId = photo.PhotoTypeId,
                                PhotoUrl = photo.PhotoUrl
                            }
                        });
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure while loading or mapping alerts the user and leaves the page.
                e.Track();
                await DialogService.AlertAsync("获取客户信息失败");
                await NavigationHelper.PopPageAsync();
            }
            finally
            {
                DialogService.HideLoading();
            }
        }

        /// <summary>
        /// Runs as async void from SaveCommand; every exception is caught here, so none escapes to
        /// the caller.
        /// </summary>
        private async void Update()
        {
            try
            {
                DialogService.ShowLoading("正在保存...");

                var dto = new UpdateMobileStdCustDto { Id = (long)Id, Remark = Customer.Remark };
                // Coordinates are sent only when both are set, otherwise the DTO keeps its own
                // defaults for them.
                if (Customer.Latitude.HasValue && Customer.Longitude.HasValue)
                {
                    dto.Latitude = Customer.Latitude.Value;
                    dto.Longitude = Customer.Longitude.Value;
                }

                // Photos are uploaded before the update, so the DTO carries keys for new photos;
                // if an upload throws, no update is sent, but photos already uploaded are marked
                // remote and a retry skips them.
                dto.Photos = await UploadImageAsync();

                await _service.UpdateStandardCustomerAsync(dto);

                // Sent only after the update call has returned without an exception.
                EventBus.Current.SendCustomerChanged((long)Id, BusinessCustomerType.Standard);

                DialogService.HideLoading();
                // A short pause between hiding the loading dialog and showing the next dialog,
                // repeated on every path.
                await Task.Delay(100);
                await DialogService.AlertAsync("保存成功");

                // CompleteAction receives the saved Id; without one, the page simply closes.
                if (CompleteAction is not null)
                    await CompleteAction(dto.Id);
                else
                    await NavigationHelper.PopPageAsync();
            }
            catch (RequestFailedException reqEx)
            {
                // Request failures show their own prompt text; any other exception goes through
                // GetMessageForHttpException.
                reqEx.Track();
                DialogService.HideLoading();
                await Task.Delay(100);
                DialogService.Toast(reqEx.GetPromptMessage());
            }
            catch (Exception ex)
            {
                ex.Track();
                DialogService.HideLoading();
                await Task.Delay(100);
                DialogService.Toast(GetMessageForHttpException(ex));
            }
        }

        /// <summary>
        /// Builds the photo list in Images order, uploading local files one at a time. With two
        /// remote photos and one local photo, only one upload runs and the list holds three
        /// entries.
        /// </summary>
        private async Task<List<UpdateMobileStdCustPhotoDto>> UploadImageAsync()
        {
            var items = new List<UpdateMobileStdCustPhotoDto>();
            foreach (var item in Images)
            {
                if (item.IsRemotePath)
                {
                    items.Add(new UpdateMobileStdCustPhotoDto
                    {
                        PhotoKey = item.RemotePhotoExtra.PhotoPath,
                        PhotoTypeId = item.RemotePhotoExtra.PhotoTypeId,
                        PhotoPathUrl = item.RemotePhotoExtra.PhotoUrl,
                    });
                    continue;
                }

                // Used only to supply the file name for the upload.
                var fileInfo = new FileInfo(item.PhotoPath);

                var result =
                    await _fileService.UploadImages(item.PhotoPath, fileInfo.Name, true, "标准客户", $"客户：{Customer.Name}");

                // The item becomes remote in place, so a later save sends its key instead of
                // uploading the same file again.
                item.IsRemotePath = true;
                item.RemotePhotoExtra = new CustomerPhotoDto
                {
                    PhotoPath = result.PhotoKey,
                    PhotoUrl = result.FullUrl,
                    PhotoPathUrl = result.FullUrl,
                    PhotoKey = result.PhotoKey,
                    PhotoTypeId = 1
                };

                // Newly uploaded photos always get PhotoTypeId 1, while remote ones keep their
                // stored type.
                items.Add(new UpdateMobileStdCustPhotoDto
                {
                    PhotoKey = result.PhotoKey,
                    PhotoPathUrl = result.FullUrl,
                    PhotoTypeId = 1,
                }); ;
            }

            return items;
        }
    }
}
