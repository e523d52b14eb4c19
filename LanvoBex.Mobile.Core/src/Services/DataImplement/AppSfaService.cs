/*
 * Calls GlobalDataUploadHelper.Instance.Run after the base local service saves an activity check
 * or a questionnaire.
 */
using LanvoBex.Mobile.Service.Implements.Local;
using LanvoBex.Mobile.Data.Request.Activities;
using System.Threading.Tasks;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Core.Helpers;
using System.Threading;
using LanvoBex.Mobile.Data.Models.Questionnaire;

namespace LanvoBex.Mobile.Core.Services.DataImplement
{
    public class AppSfaService : LocalSfaService
    {
        public override async Task<bool> CreateActivityCheckAsync(ActivityCheckCreateDto value)
        {
            // The upload starts even if the base returns false.
            bool res = await base.CreateActivityCheckAsync(value);
            // 触发上传
            AddSyncQueue();
            return res;
        }

        public override async Task<bool> SaveInfoAsync(QuestionnaireSubmitRecordDto saveInfo, bool isDraft, CancellationToken cancellationToken = default)
        {
            bool res = await base.SaveInfoAsync(saveInfo, isDraft, cancellationToken);
            // Drafts and failed saves do not start the upload; only a successful final submission
            // does.
            if (!isDraft && res)
            {
                GlobalDataUploadHelper.Instance.Run();
            }
            return res;
        }

        /// <summary>
        /// 上传
        /// </summary>
        private void AddSyncQueue()
        {
            GlobalDataUploadHelper.Instance.Run();
        }
    }
}
