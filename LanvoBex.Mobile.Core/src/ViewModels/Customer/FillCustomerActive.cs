/*
 * Backs a form for entering or editing a customer activity, made of a text description plus
 * photos. OnPageCrateCommand must run first with the customer id and name: it creates the photo
 * view model and, for a non-zero id, loads any existing activity and remembers its id.
 * OnCommitClick then validates the form and uploads the photos. It creates or updates the activity
 * through ICustomerService, choosing the request type by BusinessType, and then closes the page.
 * OnPageRemoveCommand cancels the shared request token. ActivePhotoViewModel maps upload results
 * to activity photos and adds a camera command that stamps a watermark.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models;
using LanvoBex.Mobile.Core.Models.Common;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Visit;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Customer.Visit;
using LanvoBex.Mobile.Service.Interfaces;
using MvvmCross.ViewModels;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public class FillCustomerActiveViewModel : ViewModelBase
    {
        public FillCustomerActiveViewModel()
        {
            _customerService = this.GetService<ICustomerService>();
        }

        /// <summary>
        /// Must be set before OnPageCrateCommand runs: it chooses which service call loads the
        /// existing activity and which request shape commit sends.
        /// </summary>
        public BusinessCustomerType BusinessType { get; set; }

        public bool IsPickTypeOpen
        {
            get => _isPickTypeOpen;
            set => SetProperty(ref _isPickTypeOpen, value);
        }

        public string ActiveContent
        {
            get => _activityContent;
            set => SetProperty(ref _activityContent, value);
        }

        public ActivePhotoViewModel PhotoViewModel
        {
            get => _photoViewModel;
            set => SetProperty(ref _photoViewModel, value);
        }

        /// <summary>
        /// Decides create versus update: no loaded activity, or one with id 0, makes the next
        /// commit a create; any other id makes it an update.
        /// </summary>
        bool HadActive => _activeId.HasValue && _activeId.Value != 0;

        public bool IsActivityRunning
        {
            get => _isActivityRunning;
            set
            {
                SetProperty(ref _isActivityRunning, value);
            }
        }

        /// <summary>
        /// PhotoViewModel is created by OnPageCrateCommand, so commit relies on that command having
        /// run.
        /// </summary>
        protected override async void OnCommitClick()
        {
            if (string.IsNullOrWhiteSpace(ActiveContent))
            {
                DialogService.Toast("请先填写活动内容");
                return;
            }

            // Checks run in order: empty or whitespace text stops first, then an empty photo list.
            if (PhotoViewModel.PhotoItems.Count < 1)
            {
                DialogService.Toast("请先上传照片");
                return;
            }

            try
            {
                DialogService.ShowLoading("正在提交,请稍后...");
                // A BusinessType matching neither case sends nothing, yet still hides loading and
                // pops the page.
                switch (BusinessType)
                {
                    case BusinessCustomerType.FengBang:
                        {
                            // Photos are uploaded while the request is built, before the create or
                            // update call; an upload failure goes to the catch below and the form
                            // stays open.
                            CKACustomerActiveParam request = new()
                            {
                                CustId = _customerId,
                                MobileVisitPhotos = await PhotoViewModel.UploadAndGetReturnData(),
                                ActivityDescribe = ActiveContent
                            };
                            if (!HadActive)
                            {
                                await _customerService.CreateClientActiveAsync(request);
                            }
                            else
                            {
                                // Update targets the activity id remembered from the load; create
                                // sends only the request.
                                await _customerService.UpdateClientActiveAsync(_activeId.Value, request);
                            }
                            break;
                        }
                    case BusinessCustomerType.SubsidiaryRest:
                        {
                            // The subsidiary request also marks the visit as the Activity type.
                            SubsidiaryCustomerVisitActiveParam request = new()
                            {
                                VisitType = CustomerVisitType.Activity,
                                ActivityDescribe = ActiveContent,
                                MobileVisitPhotos = await PhotoViewModel.UploadAndGetReturnData(),
                                CustId = _customerId,
                            };

                            if (HadActive)
                                await _customerService.UpdateSubsidiaryCustomerVisitActiveAsync(_activeId.Value, request);
                            else
                                await _customerService.CreateSubsidiaryCustomerVisitActiveAsync(request);
                            break;
                        }
                }

                DialogService.HideLoading();
                // The page closes only after a successful save; on failure the catch shows the
                // message and the user stays on the form.
                await NavigationHelper.PopPageAsync();
            }
            catch (Exception e)
            {
                DialogService.Toast(GetMessageForHttpException(e));
                DialogService.HideLoading();
            }
        }

        public ICommand OnPageCrateCommand
        {
            get
            {
                // Expects a (customerId, customerName) tuple as the command parameter.
                return new Command<(long customerId, string customerName)>(async customerInfo =>
                {
                    _customerId = customerInfo.customerId;

                    _customerName = customerInfo.customerName;

                    // A new photo view model replaces any earlier one; the customer name is passed
                    // on for the watermark.
                    PhotoViewModel = new ActivePhotoViewModel(_customerName)
                    {
                        Location = true
                    };

                    // Id 0 skips loading: the form starts empty and _activeId keeps its value,
                    // null on a fresh view model.
                    if (_customerId != 0)
                    {
                        IsActivityRunning = true;
                        try
                        {
                            CKAVisitOrActionResultDto dto;
                            // Subsidiary customers read the activity-type visit detail; all other
                            // types use GetCKAActiveAsync, and only that call receives the page's
                            // cancellation token.
                            if (BusinessType == BusinessCustomerType.SubsidiaryRest)
                            {
                                dto = await _customerService.GetSubsidiaryVisitActiveDetailAsync(_customerId,
                                    (int) CustomerVisitType.Activity);
                            }
                            else
                            {
                                dto = await _customerService.GetCKAActiveAsync(_customerId,
                                    RequestCancellationTokenSource.Token);
                            }

                            if (dto != null)
                            {
                                ActiveContent = dto.ActivityDescribe;
                                // Existing photos come from VisitPhotos for subsidiary customers
                                // and from Photos otherwise.
                                PhotoViewModel.AddPhotoFromItem(BusinessType == BusinessCustomerType.SubsidiaryRest ? dto.VisitPhotos : dto.Photos);
                                // Remembering the id turns the next commit into an update.
                                _activeId = dto.Id;
                            }
                        }
                        catch (Exception e)
                        {
                            DialogService.Toast(GetMessageForHttpException(e));
                        }

                        // Reset after a successful load or a caught failure.
                        IsActivityRunning = false;
                    }
                });
            }
        }

        public ICommand OnPageRemoveCommand
        {
            get
            {
                return new Command(() =>
                {
                    // Cancels the token passed to the CKA load; the guard skips cancelling a
                    // second time.
                    if (!RequestCancellationTokenSource.IsCancellationRequested)
                    {
                        RequestCancellationTokenSource.Cancel();
                    }
                });
            }
        }

        private long _customerId;

        private string _customerName;

        private readonly ICustomerService _customerService;

        private long? _activeId;

        private bool _isActivityRunning;
        
        private string _activityContent;
        
        private ActivePhotoViewModel _photoViewModel;

        private bool _isPickTypeOpen;
    }

    public class ActivePhotoViewModel : PhotoViewModel<VisitOrActivePhoto>
    {
        private string _customerName;
        public ActivePhotoViewModel(string customerName)
        {
            Location = true;
            _customerName = customerName;
        }

        /// <summary>
        /// An upload result keeps two paths: the relative one, used for remote deletion, and the
        /// full URL, used for display.
        /// </summary>
        protected override VisitOrActivePhoto CreatePhotoItemFromUploadResult(CustomerImageResultDto uploadResult)
        {
            return new VisitOrActivePhoto()
            {
                PhotoPath = uploadResult.RelativePath,
                PhotoPathUrl = uploadResult.FullUrl
            };
        }

        protected override string GetRemoteDeletePath(VisitOrActivePhoto remote)
        {
            return remote.PhotoPath;
        }

        protected override string GetRemoteShowPath(VisitOrActivePhoto remote)
        {
            return remote.PhotoPathUrl;
        }

#region 拍照+水印

        public ICommand TakeWaterPhotoCommand
        {
            get
            {
                return new Command(() =>
                {
                    // The watermark lines come from a lambda, so they are built when the photo
                    // code calls it: the base CurrentName, the customer name from the constructor
                    // and a fixed activity-photo label.
                    var option = new PhotoOption
                    {
                        PhotoSource = PhotoSource.FromCamera,
                        WaterContents = () => new string[]
                        {
                            CurrentName, _customerName,"活动照片"
                        }
                    };

                    // Capturing, watermarking and adding the photo are left to the base
                    // TakePhotoCommand.
                    TakePhotoCommand.Execute(option);
                });
            }
        }
#endregion
    }
}
