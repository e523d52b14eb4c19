/*
 * Exposes questionnaire operations to the web page through the bridge. Each method forwards its
 * arguments to the questionnaire service. Draft saves and final submits share one save call and
 * differ only in its boolean flag. Image uploads are decoded from Base64 before they reach the
 * file service.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Questionnaire;
using LanvoBex.Mobile.Data.Request.Questionnaire;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.JsBridge
{
    public class InfoCollection: CommBridge
    {
        private readonly ISfaService _sfaService;
        private readonly IFileService _fileService;

        /// <summary>
        /// Both services are looked up once at construction and reused by every call.
        /// </summary>
        public InfoCollection()
        {
            _sfaService = GetService<ISfaService>();
            _fileService = GetService<IFileService>();
        }

        public Task<QuestionnaireDesignDetlDto> GetDetail(QuestionnaireDetailQueryCondition condition)
        {
            return _sfaService.GetAsync(condition.Id);
        }

        public Task SaveDraft(QuestionnaireSubmitRecordDto dto)
        {
            return _sfaService.SaveInfoAsync(dto, true);
        }

        public Task Submit(QuestionnaireSubmitRecordDto dto)
        {
            return _sfaService.SaveInfoAsync(dto, false);
        }

        public Task DeleteDraft(DraftQueryCondition condition)
        {
            return _sfaService.DeleteDraftAsync(condition.QuestionnaireId, condition.StandardCustId, condition.CustId);
        }

        public Task<QuestionnaireSubmitRecordDto> GetDraft(DraftQueryCondition condition)
        {
            return _sfaService.GetDraftAsync(condition.QuestionnaireId, condition.CustId, condition.StandardCustId);
        }

        public async Task<CustomerImageResultDto> UploadImage(UploadFileDto file)
        {
            // Invalid Base64 throws FormatException here, before any upload starts, and a null
            // string throws ArgumentNullException.
            byte[] bytes = Convert.FromBase64String(file.Base64Img);
            using (var stream = new MemoryStream(bytes))
            {
                // Awaiting inside the using block keeps the stream open until the upload finishes;
                // returning the task unawaited would dispose the stream too early.
                return await _fileService.UploadImages(stream, file.FileName);
            }
        }
    }
}
