/*
 * Backs the web page that lists questionnaires to fill, always in fill mode, with the history
 * button shown and the close button hidden. As on the detail page, a one-shot location lookup
 * started in the constructor feeds the photo watermark, and closing the page asks the web content
 * to save its draft. Image uploads accept only local files that pass the detail page's
 * IsAppImagePath check.
 */
using System;
using System.IO;
using System.Threading.Tasks;

using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection
{
    public class QuestionnaireListViewModel : WebContentViewModel
    {
        private bool _isShowHistroy;
        private LocationClient _locationClient;
        private IFileService _fileService;
        private AMapLocationInfo _aMapLocationInfo;

        public QuestionnaireListViewModel()
        {
            IsShowHistroy = true;
            IsShowCloseButton = false;
            _fileService = GetService<IFileService>();
            _locationClient = new LocationClient()
            {
                Option = new LocationOption()
                {
                    IsLocationOnce = true,
                    IsNeedAddress = true
                }
            };
            LocationAsync();
        }
        /// <summary>
        /// Until the location lookup finishes, the address and coordinate lines are empty.
        /// </summary>
        public override string[] PhotoWatermark()
        {
            return new[]
            {
                string.IsNullOrEmpty(PageTitle)?"问卷调查":PageTitle,
                $"门店位置：{_aMapLocationInfo?.Address}",
                $"经纬度：{_aMapLocationInfo?.Longitude}, {_aMapLocationInfo?.Latitude}"
            };
        }
        /// <summary>
        /// 是否要展示历史记录按钮
        /// </summary>
        public bool IsShowHistroy
        {
            get => _isShowHistroy;
            set => SetProperty(ref _isShowHistroy, value);
        }

        /// <summary>
        /// Unlike the detail page, this accepts only local file URLs inside the app's picture folders
        /// and returns null for any other input, including base64 data.
        /// </summary>
        public async Task<BaseUploadResultDto> UploadImage(UploadFileDto file)
        {
            try
            {
                if (!string.IsNullOrEmpty(file.Url))
                {
                    var uri = new Uri(file.Url, UriKind.RelativeOrAbsolute);
                    if ((uri.Scheme.Equals("localx")
                        || uri.Scheme.Equals("file")) && QuestionnaireDetailViewModel.IsAppImagePath(uri.LocalPath))
                    {
                        var path = uri.LocalPath;
                        var fileName = Path.GetFileName(path);

                        // The service result is returned as is, without the PhotoResultDto mapping
                        // the detail page does, and the third argument is false here where the
                        // detail page passes true.
                        return await _fileService.UploadImages(path, fileName, false, "问卷调查");
                    }
                }
                return default;
            }
            catch (Exception e)
            {
                // The original exception is tracked, then replaced by one carrying only the
                // prefixed message, so callers see the text but not the original exception type.
                e.Track();
                throw new CaltaRo1Exception("上传失败：" + e.Message);
            }
        }
        private async Task LocationAsync()
        {
            _aMapLocationInfo = await _locationClient.StartLocationAsync(RequestCancellationTokenSource.Token).IgnoreExceptionAsync();
        }
        protected override async Task HookClose()
        {
            await ExecuteJsAsync("window.questionnaireSaveDraft()");
        }
        /// <summary>
        /// Always true, the same value the detail page returns in fill mode.
        /// </summary>
        public bool GetMode()
        {
            return true;
        }
    }
}
