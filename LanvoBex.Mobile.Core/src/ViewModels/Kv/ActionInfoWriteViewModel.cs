/*
 * Lets a user fill in, or edit, one activity record for a single customer: a text description plus
 * camera photos stamped with a watermark. On construction it fetches the customer's existing
 * activity record, if there is one. That record fills Content and the photo list, and its id is
 * kept in _infoId. SaveCommand checks the form and uploads the photos. It then uses _infoId to
 * choose between updating that record and adding a new one. After saving, it notifies the caller
 * and leaves the page.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models.Common;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Visit;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Kv
{
    /// <summary>
    /// 活动照片和内容填写
    /// </summary>
    public class ActionInfoWriteViewModel : PhotoViewModel<CustomerPhotoDto>
    {
        private string _content;
        private long _customerId;
        private string _customerName;
        private long _infoId;
        private IKaService _kvService;

        /// <summary>
        /// Sets the photo options and the service first, then starts the record lookup without
        /// awaiting it, so Content and the photos can fill in after the view model is built.
        /// </summary>
        public ActionInfoWriteViewModel(long customerId, string customerName)
        {
            //图片带地址
            Location = true;
            _kvService = GetService<IKaService>();
            _customerId = customerId;
            _customerName = customerName;
            LoadInfoAsync();
        }

        public string Content
        {
            get => _content; set => SetProperty(ref _content, value); }

        /// <summary> 保存成功回调 </summary>
        public Action SubmitCallback { get; set; }

        /// <summary>
        /// WaterContents is a lambda, so the watermark lines (current name, customer name,
        /// activity-photo label) are built when it is invoked, not when the command is created.
        /// </summary>
        public ICommand TakeWaterPhotoCommand => new Command(async () =>
        {
            var opts = new PhotoOption()
            {
                PhotoSource = PhotoSource.FromCamera,
                WaterContents = () => new string[] { CurrentName, _customerName, "活动照片" }
            };
            TakePhotoCommand.Execute(opts);
        });

        /// <summary>
        /// Content is checked before photos, so a form with no text and no photos shows only the
        /// content toast; at least one photo item, loaded or new, is required.
        /// </summary>
        public ICommand SaveCommand => new Command(async () =>
        {
            if (string.IsNullOrWhiteSpace(Content))
            {
                DialogService.Toast("请先填写活动内容");
                return;
            }
            if (PhotoItems.Count < 1)
            {
                DialogService.Toast("请先上传照片");
                return;
            }
            await TryRequest(async () =>
            {
                var photos = await UploadAndGetReturnData();
                // _infoId stays 0 unless LoadInfoAsync found a saved record, so a positive id
                // means that record is updated; otherwise a new one is added with the same
                // payload.
                if (_infoId > 0)
                {
                    await _kvService.UpdateVisitOrActionInfoAsync(new ActionInfoDto
                    {
                        ImageUrls = photos.Select(x => new VisitOrActivePhoto() { Id = x.Id, PhotoPath = x.PhotoPath }).ToList(),
                        Content = Content,
                        CustomerId = _customerId
                    }, _infoId);


                }
                else
                {
                    await _kvService.AddVisitOrActionInfoAsync(new ActionInfoDto
                    {
                        ImageUrls = photos.Select(x => new VisitOrActivePhoto() { Id = x.Id, PhotoPath = x.PhotoPath }).ToList(),
                        Content = Content,
                        CustomerId = _customerId
                    });
                }
                // Runs only after the add or update call returns: toast first, then the caller's
                // callback, then the page is popped.
                DialogService.Toast("已保存");
                SubmitCallback?.Invoke();
                await NavigationHelper.PopPageAsync();
            });

        });

        private async Task LoadInfoAsync()
        {
            // Loads without a loading indicator; a null result leaves _infoId at 0 and the form
            // empty.
            await TryRequest(async () =>
            {

                var res = await _kvService.GetVisitOrActionAsync(_customerId, Data.Enums.CustomerVisitType.Activity);
                if (res != null)
                {
                    _infoId = res.Id;
                    Content = res.ActivityDescribe;

                    SetExistsPhoto(res?.Photos);
                }

            }, showLoading: false);
        }

        /// <summary>
        /// Loaded photos are marked as remote; the display path is the full URL, and Remote keeps
        /// both the relative path and the URL for the delete and show overrides. A null list adds
        /// nothing.
        /// </summary>
        private void SetExistsPhoto(List<VisitOrActivePhoto> photos)
        {
            if (photos == null)
            {
                return;
            }
            List<PhotoViewItem<CustomerPhotoDto>> items = new List<PhotoViewItem<CustomerPhotoDto>>();
            foreach (var item in photos)
            {
                items.Add(new PhotoViewItem<CustomerPhotoDto>()
                {
                    IsRemotePath = true,
                    PhotoPath = item.PhotoPathUrl,
                    Remote = new CustomerPhotoDto()
                    {
                        Id = item.Id,
                        PhotoPath = item.PhotoPath,
                        PhotoPathUrl = item.PhotoPathUrl
                    }
                });
            }
            PhotoItems.AddRange(items);
        }

        /// <summary>
        /// Maps an upload result into the same fields SetExistsPhoto fills for loaded photos: the
        /// relative path goes into PhotoPath and the full URL into PhotoPathUrl.
        /// </summary>
        protected override CustomerPhotoDto CreatePhotoItemFromUploadResult(CustomerImageResultDto uploadResult)
        {
            return new CustomerPhotoDto()
            {
                PhotoPath = uploadResult.RelativePath,
                PhotoPathUrl = uploadResult.FullUrl,
                PhotoTypeId = 1//设置为拜访照
            };
        }

        /// <summary>
        /// Deletion uses the relative path stored in PhotoPath.
        /// </summary>
        protected override string GetRemoteDeletePath(CustomerPhotoDto remote)
        {
            return remote.PhotoPath;
        }

        /// <summary>
        /// Display uses the full URL stored in PhotoPathUrl.
        /// </summary>
        protected override string GetRemoteShowPath(CustomerPhotoDto remote)
        {
            return remote.PhotoPathUrl;
        }
    }

}
