/*
 * Reads questionnaire records from the local store and maps them to submit-record DTOs for the
 * caller.
 */
using LanvoBex.Mobile.Data.Models.Questionnaire;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    public class QuestionnaireInfoService : BaseService<long, QuestionnaireInfoEntity>
    {
        public QuestionnaireInfoService(DbContextBase dbContextBase):base(dbContextBase)
        {
            
        }

        public async Task<List<QuestionnaireSubmitRecordDto>> GetQuestionnaireList()
        {
            // Only entities in the Added state with IsDraft false are returned, and Id becomes
            // SfaId. StandardCustId is kept only when CustId is not positive: CustId 12 with
            // StandardCustId 7 yields 0, while CustId 0 keeps 7.
            return (await GetStateEntitiesAsync(EntityState.Added, r => r.IsDraft == false)).Select(r => new QuestionnaireSubmitRecordDto()
            {
                SfaId = r.Id,
                CreateTime = r.CreateTime,
                ErrorMsg = r.ErrorMsg,
                CustomerName = r.CustomerName,
                AnswerInfoDtos = r.AnswerInfoDtos,
                CustId = r.CustId,
                StandardCustId = r.CustId > 0 ? 0 : r.StandardCustId,
                IsAnonymous = r.IsAnonymous,
                QuestionnaireId = r.QuestionnaireId,
                Address = r.Address,
                CustType = r.CustType,
                IPAddress = r.IPAddress,
                Latitude = r.Latitude,
                Longitude = r.Longitude
            }).ToList();
        }
    }
}
