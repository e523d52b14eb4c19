/*
 * Carries one questionnaire submission: who submitted it, for which customer, from what IP address
 * and location, and the list of per-topic answers. SfaId, ErrorMsg and CustomerName are marked
 * JsonIgnore, so Newtonsoft.Json neither writes nor reads them and they stay in the object only.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Models.Questionnaire
{
    public class QuestionnaireSubmitRecordDto
    {
        [JsonIgnore]
        public long SfaId { get; set; }

        [JsonIgnore] public string ErrorMsg { get; set; }
        public DateTime CreateTime { get; set; }
        [JsonIgnore] public string CustomerName { get; set; }
        /// <summary>
        /// 客户类型
        /// </summary>
        /// <remarks>
        /// 0-未知，1-标准客户，2-DMS客户
        /// </remarks>
        public long SourceType { get; set; } = 0;
        public long QuestionnaireId { get; set; }
        public long UserId { get; set; }
        /// <summary>
        /// This is the plain customer id; StandardCustId and CustIdsByStdCust carry the
        /// standard-customer variants.
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// 考虑标准客户匿名问卷场景
        /// </summary>
        public long StandardCustId { get; set; }

        /// <summary>
        /// 考虑标准客户未对应DMS客户场景
        /// </summary>
        public List<long> CustIdsByStdCust { get; set; }

        public int CustType { get; set; }
        public string IPAddress { get; set; }
        public string Longitude { get; set; }
        public string Latitude { get; set; }
        public string Address { get; set; }

        public List<QuestionnaireAnswerInfoDto> AnswerInfoDtos { get; set; }
        public bool IsAnonymous { get; set; }
    }
}
