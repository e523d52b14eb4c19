/*
 * Collects a sample-fill entry for one customer visit and submits it through the visit service.
 * The entry holds a date, a count, an optional remark and optional photos. On commit the count is
 * validated and any photos are uploaded first. The returned photo records go into a
 * SampleFillParam together with the sign-in key and customer id. The customer type chooses which
 * service endpoint receives it. After a successful submit, SubmitCallback lets the owner react,
 * for example by closing the page.
 */
using LanvoBex.Mobile.Core.Models.Common;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.VisitActive;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Visit;
using LanvoBex.Mobile.Data.Models.SampleFill;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using Acr.UserDialogs;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public class CustomerSampleFilleViewModel: ViewModelBase
    {
        #region Feilds

        private IVisitService _visitService;
        /// <summary>
        /// Starts at today, so a form submitted without touching the date still has one.
        /// </summary>
        private DateTime? _sampleFillDate = DateTime.Today;
        private int? _sampleCount;
        private string _remark;

        #endregion
        #region Properties

        /// <summary>
        /// Upper bound offered to the date picker, which keeps sample dates from being set in the
        /// future.
        /// </summary>
        public DateTime MaxDate { get; set; } = DateTime.Today;

        public DateTime? SampleFillDate
        {
            get
            {
                return _sampleFillDate;
            }
            set
            {
                this.SetProperty(ref _sampleFillDate, value);
            }
        }

        public int? SampleCount
        {
            get
            {
                return _sampleCount;
            }
            set
            {
                this.SetProperty(ref _sampleCount, value);
            }
        }

        public string Remark
        {
            get
            {
                return _remark;
            }
            set
            {
                this.SetProperty(ref _remark, value);
            }
        }

        /// <summary>
        /// Holds the photos taken for this form. Location is turned on when it is created, and
        /// OnCommitClick uploads its PhotoItems.
        /// </summary>
        public VisitActivePhotoViewModel AddPhotoViewModel { get; } = new VisitActivePhotoViewModel
        {
            Location = true
        };

        /// <summary>
        /// Runs only after a successful submit, never after a failure.
        /// </summary>
        public Action SubmitCallback { get; set; }

        /// <summary>
        /// 客户类型
        /// </summary>
        private BusinessCustomerType CustomerType { get; }

        /// <summary>
        /// 客户Id
        /// </summary>
        private long CustomerId { get; }

        /// <summary>
        /// 签到Key
        /// </summary>
        private string SignInKey { get; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { get; set; }
        #endregion

        /// <summary>
        /// Customer id, sign-in key and type are fixed here and copied unchanged into every
        /// submitted form.
        /// </summary>
        public   CustomerSampleFilleViewModel(long customerId, string signInKey, BusinessCustomerType customerType)
        {
            _visitService = GetService<IVisitService>();

            CustomerType = customerType;
            CustomerId = customerId;
            SignInKey = signInKey;
        }

        #region 提交重写方法

        /// <summary>
        /// Null or negative counts are rejected before any loading dialog or network call. Zero is
        /// accepted. The loading indicator is hidden after both success and a caught failure,
        /// because the catch does not return.
        /// </summary>
        protected override async void OnCommitClick()
        {
            if (SampleCount == null || SampleCount < 0)
            {
                DialogService.Toast("请输入正确式样次数，不能小于0");
                return;
            }

            DialogService.ShowLoading("正在保存...");

            try
            {
                List<VisitOrActivePhoto> uploadResultItems = new List<VisitOrActivePhoto>();
                // Upload is skipped when no photos were taken, so the form then carries an empty
                // list rather than null.
                if (AddPhotoViewModel.PhotoItems.Count > 0)
                {
                    uploadResultItems = await AddPhotoViewModel.UploadAndGetReturnData();
                }

                var commitForm = GenerateCommitForm(uploadResultItems);

                // OtherOrder customers go to the subsidiary sample-fill endpoint. Every other type
                // uses the standard one.
                if (CustomerType == BusinessCustomerType.OtherOrder)
                {
                   await _visitService.SampleFillSubsidiaryAsync(commitForm);
                }
                else
                {
                   await _visitService.SampleFillAsync(commitForm);
                }

                DialogService.Toast("提交成功！");

                SubmitCallback?.Invoke();
            }
            catch (Exception e)
            {
                // Any failure, whether from the photo upload or the submit, becomes a top toast.
                // SubmitCallback is then not invoked.
                DialogService.Toast(GetMessageForHttpException(e), ToastPosition.Top);
            }

            DialogService.HideLoading();
        }

        #endregion

        #region 拍照添加图片重写方法
        /// <summary>
        /// Builds the payload from the current field values. If the date was cleared, CreatTime
        /// falls back to the current time. SampleCount falls back to 0, although OnCommitClick has
        /// already rejected null.
        /// </summary>
        private SampleFillParam GenerateCommitForm(List<VisitOrActivePhoto> photos)
        {

            SampleFillParam param = new SampleFillParam();

            param.CreatTime = SampleFillDate ?? DateTime.Now;
            param.SampleCount = SampleCount ?? default(int);
            param.Photos = photos;
            param.SignInKey = SignInKey;
            param.CustId = CustomerId;

             var form = param;

            // An empty or null remark is left off, so the param keeps its own default for Remark.
            if (!string.IsNullOrEmpty(Remark)) form.Remark = Remark;

            if (photos.Count > 0)
            {
                form.Photos = photos;
            }

            return form;
        }

        /// <summary>
        /// 拍照添加图片
        /// </summary>
        public ICommand TakePhotoCommand => new Command(() =>
        {
            AddPhotoViewModel.TakePhotoCommand.Execute(new PhotoOption
            {
                PhotoSource = PhotoSource.FromCamera,
                WaterContents = () => new string[] { "试样填写", $"客户：{CustomerName}", $"试样日期：{SampleFillDate?.ToString("yyyy/MM/dd")}" }
            });
        });
        #endregion
    }
}
