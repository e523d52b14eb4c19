/*
 * Loads privacy agreement records for a user and shows the one that matches the requested
 * agreement type. Init stores the type and title, then starts a request whose result sets Title
 * and PdfUri. "NotSignedPrivacy" selects the Privacy agreement and "NotCrossBorderTransfer"
 * selects the DataExport agreement. Errors turn off the countdown display and show an alert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Data.Models.Privacy;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.ViewModels.Privacy
{
    public class BrowsePrivacyAgreementViewModel : ViewModelBase
    {
        private IPrivacyService _accountService;

        public BrowsePrivacyAgreementViewModel()
        {
            // The service is resolved once through the base class and kept for the request.
            _accountService = GetService<IPrivacyService>();
        }

        private int _countDownSeconds = 5;
        /// <summary>
        /// 倒计时
        /// </summary>
        public int CountDownSeconds { get => _countDownSeconds; set => SetProperty(ref _countDownSeconds, value); }


        private bool _isShowDownSeconds;
        /// <summary>
        /// 是否显示倒计时
        /// </summary>
        public bool IsShowDownSeconds { get => _isShowDownSeconds; set => SetProperty(ref _isShowDownSeconds, value); }

        private string _title;
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get => _title; set => SetProperty(ref _title, value); }

        private Uri _pdfUri;
        public Uri PdfUri { get => _pdfUri; set => SetProperty(ref _pdfUri, value); }
        public List<PrivacyAgreementInfoDto> AgreementInfos { get; private set; }

        private string _privacyType;
        /// <summary>
        /// Title is set right away, then replaced by the agreement name once the request returns.
        /// </summary>
        public void Init(string userName, string title, string privacyType)
        {
            // Stored before the request starts because RequestAgreementInfoAsync reads it after
            // its await.
            _privacyType = privacyType;
            RequestAgreementInfoAsync(userName);
            Title = title;
        }
        private async void RequestAgreementInfoAsync(string userName)
        {
            try
            {
                var result = await _accountService.GetPrivacyAgreementInfoAsync(userName);
                AgreementInfos = result;
                // For any other privacyType, or an empty result, this empty DTO is used and its
                // name and URL supply Title and PdfUri.
                var agreementInfo = new PrivacyAgreementInfoDto();
                if (_privacyType == "NotSignedPrivacy" && AgreementInfos.Count >= 1)
                {
                    agreementInfo = result.FirstOrDefault(t => t.AgreementType == AgreementType.Privacy);
                }
                if (_privacyType == "NotCrossBorderTransfer" && AgreementInfos.Count >= 1)
                {
                    agreementInfo = result.FirstOrDefault(t => t.AgreementType == AgreementType.DataExport);
                }
                Title = agreementInfo.PrivacyAgreementName;
                // RelativeOrAbsolute accepts both relative paths and full URLs; if parsing fails,
                // agreementUri is null and PdfUri is cleared.
                Uri.TryCreate(agreementInfo.AgreementIdentityPathUrl, UriKind.RelativeOrAbsolute, out var agreementUri);
                PdfUri = agreementUri;
            }
            catch (Exception ex)
            {
                // Hides the countdown when the agreement could not be loaded, and
                // GetMessageForHttpException from the base class forms the alert text.
                IsShowDownSeconds = false;
                DialogService.Alert("获取协议出错：" + GetMessageForHttpException(ex));
            }
        }
    }
}
