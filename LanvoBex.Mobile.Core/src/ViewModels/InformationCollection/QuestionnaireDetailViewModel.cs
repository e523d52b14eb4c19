/*
 * Backs the web page where a questionnaire is filled in or an existing answer record is viewed;
 * recordId chooses the mode, with zero or less meaning a new fill and above zero meaning that
 * record is viewed. The mode picks the service implementation, turns SaveDraft into a no-op when
 * viewing, and makes GetDraft load the saved record instead of a draft. Image helpers read and
 * upload only files that pass IsAppImagePath. A one-shot location lookup started in the
 * constructor feeds the photo watermark, and closing the page asks the web content to save its
 * draft.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Services.DataImplement;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.File;
using LanvoBex.Mobile.Data.Models.Questionnaire;
using LanvoBex.Mobile.Data.Request.File;
using LanvoBex.Mobile.Data.Request.Questionnaire;
using LanvoBex.Mobile.Logging;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;

using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection
{
    public class QuestionnaireDetailViewModel : WebContentViewModel
    {
        private readonly ISfaService _sfaService;
        private readonly IFileService _fileService;

        private readonly LocationClient _locationClient;
        private AMapLocationInfo _aMapLocationInfo;
        private readonly long _recordId;
        public QuestionnaireDetailViewModel(long recordId)
        {
            //基础环境
            _recordId = recordId;
            // Zero or less selects AppSfaService and anything above zero selects SfaService;
            // GetMode, SaveDraft and GetDraft use the same split.
            _sfaService = recordId <= 0 ? new AppSfaService() : new SfaService();
            _fileService = GetService<IFileService>();

            // One location fix with address is enough, since the result only feeds the watermark
            // text.
            _locationClient = new LocationClient()
            {
                Option = new LocationOption()
                {
                    IsLocationOnce = true,
                    IsNeedAddress = true
                }
            };
            // Until this lookup finishes, _aMapLocationInfo is null and the watermark shows empty
            // address and coordinates.
            LocationAsync();
        }
        /// <summary>
        /// 获取问卷调查的模式
        /// </summary>
        /// <summary>
        /// true-新增，false-查看
        /// </summary>
        public bool GetMode()
        {
            // For example recordId 0 gives true (new fill) and 42 gives false (viewing record 42).
            return _recordId <= 0;
        }
        /// <summary>
        /// 获取 问卷调查的详情
        /// </summary>
        /// <summary>
        /// 问卷调查id
        /// </summary>
        public async Task<QuestionnaireDesignDetlDto> GetDetail(QuestionnaireDetailQueryCondition condition)
        {
            // Only condition.Id is used; the guard is given default(QuestionnaireDesignDetlDto) as
            // its fallback result.
            return await Proxy.GuardAsync(async () => await _sfaService.GetAsync(condition.Id), fallbackResult: default(QuestionnaireDesignDetlDto));
        }
        /// <summary>
        /// 保存问卷调查草稿
        /// </summary>
        /// <summary>
        /// 部分所需参数，封装到dto中去
        /// </summary>
        public Task SaveDraft(QuestionnaireSubmitRecordDto dto)
        {
            // When an existing record is being viewed there is no draft to keep, so the call
            // completes at once without touching the service.
            if (_recordId > 0)
            {
                return Task.CompletedTask;
            }
            // The catch covers only exceptions thrown while the call is started; a fault in the
            // returned task reaches the awaiting caller without passing through Track.
            try
            {
                return _sfaService.SaveInfoAsync(dto, isDraft: true);
            }
            catch (Exception e)
            {
                e.Track();
                throw;
            }
        }
        /// <summary>
        /// 提交问卷调查
        /// </summary>
        /// <summary>
        /// 提交问卷调查所需参数
        /// </summary>
        public Task Submit(QuestionnaireSubmitRecordDto dto)
        {
            // Unlike SaveDraft, Submit does not check the mode, so it sends the record in both
            // modes; the network state is logged first.
            try
            {
                Logger.Debug("提交问卷填写，Network：{NetworkAccess}", Connectivity.NetworkAccess);
                return _sfaService.SaveInfoAsync(dto, isDraft: false);
            }
            catch (Exception e)
            {
                e.Track();
                throw;
            }
        }
        /// <summary>
        /// 删除草稿
        /// </summary>
        /// <summary>
        /// 部分所需参数，封装到condition中去
        /// </summary>
        public Task DeleteDraft(DraftQueryCondition condition)
        {
            try
            {
                return _sfaService.DeleteDraftAsync(condition.QuestionnaireId, condition.StandardCustId, condition.CustId);
            }
            catch (Exception e)
            {
                e.Track();
                throw;
            }
        }
        /// <summary>
        /// 获取问卷调查草稿
        /// </summary>
        /// <summary>
        /// 部分所需参数，封装到condition中去
        /// </summary>
        public async Task<QuestionnaireSubmitRecordDto> GetDraft(DraftQueryCondition condition)
        {
            return await Proxy.GuardAsync(async () =>
            {
                // In view mode the condition is ignored and the saved record is loaded by
                // _recordId; in fill mode the draft is looked up by questionnaire, standard
                // customer and customer id.
                if (_recordId > 0)
                {
                    return await _sfaService.GetQuestionnaireRecordDetailAsync(_recordId);
                }
                else
                {
                    return await _sfaService.GetDraftAsync(condition.QuestionnaireId, condition.StandardCustId, condition.CustId);
                }
            }, fallbackResult: default(QuestionnaireSubmitRecordDto));
        }
        /// <summary>
        /// 获取上传的图片
        /// </summary>
        /// <summary>
        /// 图片的键值
        /// </summary>
        public PhotoResultDto[] GetImageUrl(ImagePathQueryCondition condition)
        {
            // A null PhotoKeys list gives null rather than an empty array; each key becomes its
            // local file path and URI without a check that the file exists.
            return condition.PhotoKeys?.Select(k =>
            {
                var path = LocalPhotoExtension.GetPath(new LanvoBex.Mobile.Data.Models.LocalPhoto
                {
                    PhotoKey = k
                });
                return new PhotoResultDto
                {
                    PhotoName = Path.GetFileName(path),
                    PhotoFullUrl = ApiConstants.ConvertPathToLocalUri(path)
                };
            })
            .ToArray();
        }
        /// <summary>
        /// 获取图片资源
        /// </summary>
        /// <summary>
        /// 图片的链接（转换为map）
        /// </summary>
        public string GetImageResource(ImageSourceQueryCondition condition)
        {
            if (!string.IsNullOrEmpty(condition.Url))
            {
                // This Uri constructor accepts only absolute URIs, so a relative string throws
                // UriFormatException here.
                var uri = new Uri(condition.Url);
                if (uri.Scheme.Equals("localx")
                    || uri.Scheme.Equals("file"))
                {
                    // IsAppImagePath keeps reads inside the app's picture folders and File.Exists
                    // avoids reading a missing file; the data URI always says image/jpeg, whatever
                    // the file's real format.
                    if (IsAppImagePath(uri.LocalPath) && File.Exists(uri.LocalPath))
                    {
                        return "data:image/jpeg;base64," +
                               Convert.ToBase64String(File.ReadAllBytes(uri.LocalPath));
                    }
                }
            }
            // Returns null for remote schemes, files that are missing or outside the app's picture
            // folders, or an empty URL, so the page must handle null.
            return default;
        }
        /// <summary>
        /// 上传图片
        /// </summary>
        public async Task<PhotoResultDto> UploadImage(UploadFileDto file)
        {
            try
            {
                // A local file URL inside the app's picture folders is uploaded straight from
                // disk; any other URL falls through to the base64 data.
                if (!string.IsNullOrEmpty(file.Url))
                {
                    var uri = new Uri(file.Url, UriKind.RelativeOrAbsolute);
                    if ((uri.Scheme.Equals("localx")
                        || uri.Scheme.Equals("file")) && IsAppImagePath(uri.LocalPath))
                    {
                        var path = uri.LocalPath;
                        var fileName = Path.GetFileName(path);

                        // PhotoUrl is turned into a local URI here, while the base64 branch below
                        // returns it unchanged; PhotoName is set to the photo key in both.
                        return await _fileService.UploadImages(path, fileName, true, "问卷调查")
                            .ContinueWith(task => new PhotoResultDto
                            {
                                PhotoName = task.Result.PhotoKey,
                                PhotoKey = task.Result.PhotoKey,
                                PhotoFullUrl = ApiConstants.ConvertPathToLocalUri(task.Result.PhotoUrl)
                            });
                    }
                }
                var base64 = file.Base64Img;
                // Reached when there is no usable local URL, so base64 data is then required.
                if (string.IsNullOrEmpty(base64))
                {
                    throw new NullReferenceException("没有文件数据！");
                }
                // Strips a data URI prefix: for "data:image/png;base64,AAAA" the marker is at
                // index 15, so the substring starts at 22 and leaves "AAAA"; a marker at index 0
                // is left in place.
                var index = base64.IndexOf("base64,", StringComparison.Ordinal);
                if (index > 0)
                {
                    base64 = base64.Substring(index + 7);
                }
                var stream = new MemoryStream(Convert.FromBase64String(base64));
                return await _fileService.UploadImages(stream, file.FileName, true)
                    .ContinueWith(task =>
                        new PhotoResultDto
                        {
                            PhotoName = task.Result.PhotoKey,
                            PhotoKey = task.Result.PhotoKey,
                            PhotoFullUrl = task.Result.PhotoUrl
                        });
            }
            catch (Exception e)
            {
                e.Track();
                throw;
            }
        }
        private string FileToBase64(string path)
        {
            // Same checks as GetImageResource, applied to a plain path; anything else gives null.
            if (!string.IsNullOrEmpty(path) && IsAppImagePath(path) && File.Exists(path))
            {
                return "data:image/jpeg;base64," +
                   Convert.ToBase64String(File.ReadAllBytes(path));
            }
            return default;
        }
        /// <summary>
        /// 页面只能读取、上传应用自己存放图片的文件夹里的文件：相机照片（外部文件目录下的 camera，
        /// GetPhotoDirectory 是同一目录下的 Pictures/temp）与离线图片
        /// </summary>
        internal static bool IsAppImagePath(string path)
        {
            // GetFullPath resolves ".." first, so "/x/camera/../other.jpg" becomes "/x/other.jpg"
            // and is judged by its real folder.
            var fullPath = Path.GetFullPath(path);
            var folders = new[] { Path.Combine(DependencyService.Get<IMediaHelper>().GetPhotoDirectory(), "..", "..", "camera"), Constants.LocalImagesPath, Constants.OldImagePath, Constants.FixImagePath };
            // Appending "/" stops a sibling folder from matching: with folder "/x/camera",
            // "/x/camera/a.jpg" passes but "/x/camera2/a.jpg" does not; the comparison is ordinal,
            // so letter case must match.
            return folders.Any(f => fullPath.StartsWith(Path.GetFullPath(f + "/"), StringComparison.Ordinal));
        }
        public override string[] PhotoWatermark()
        {
            // The page title, or the questionnaire label when the title is empty, followed by the
            // address and the longitude and latitude from the location lookup.
            return new[]
            {
                string.IsNullOrEmpty(PageTitle)?"问卷调查":PageTitle,
                $"门店位置：{_aMapLocationInfo?.Address}",
                $"经纬度：{_aMapLocationInfo?.Longitude}, {_aMapLocationInfo?.Latitude}"
            };
        }
        private async Task LocationAsync()
        {
            _aMapLocationInfo = await _locationClient.StartLocationAsync(RequestCancellationTokenSource.Token).IgnoreExceptionAsync();
        }
        protected override async Task HookClose()
        {
            // Closing relies on the web content defining window.questionnaireSaveDraft, which is
            // run before the page goes away.
            await ExecuteJsAsync("window.questionnaireSaveDraft()");
        }
    }
}
