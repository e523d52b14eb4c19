/*
 * Holds one questionnaire answer sheet as a SQLite row in questionnaire_info, keyed by an
 * auto-incremented Id and indexed by draft flag, questionnaire and customer. The answers are
 * persisted only as JSON text in AnswerInfoJson, while AnswerInfoDtos is an unmapped view that
 * converts to and from that text on every access. Code that edits answers should work on a list
 * and assign it back, since the stored column is the only state.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Questionnaire;
using LanvoBex.Mobile.Stores.Extensions;
using Newtonsoft.Json;
using SQLite;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 问卷填写信息实体
    /// </summary>
    [Table("questionnaire_info")]
    public partial class QuestionnaireInfoEntity : BaseEntity<long>
    {
        /// <summary>
        /// 应用Id
        /// </summary>
        [NotNull, PrimaryKey, AutoIncrement]
        public override long Id { get; set; }

        /// <summary>
        /// 是否为草稿
        /// </summary>
        [Indexed]
        public bool IsDraft { get; set; }

        /// <summary>
        /// 问卷Id
        /// </summary>
        [Indexed]
        public long QuestionnaireId { get; set; }

        /// <summary>
        /// 客户Id
        /// </summary>
        [Indexed]
        public long CustId { get; set; }

        /// <summary>
        /// 标准客户ID
        /// </summary>
        [Indexed]
        public long StandardCustId { get; set; }

        /// <summary>
        /// 客户姓名（或终端姓名）
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// 客户类型ID
        /// </summary>
        public int CustType { get; set; }
        /// <summary>
        /// ip地址
        /// </summary>
        public string IPAddress { get; set; }
        /// <summary>
        /// 经度
        /// </summary>
        public string Longitude { get; set; }
        /// <summary>
        /// 纬度
        /// </summary>
        public string Latitude { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 是否匿名
        /// </summary>
        public bool IsAnonymous { get; set; }


        /// <summary>
        /// Backing store for the only answer column the table holds; AnswerInfoDtos reads and
        /// writes it through the property.
        /// </summary>
        private string _answerInfoJson;

        /// <summary>
        /// 答卷内容Json值
        /// </summary>
        public string AnswerInfoJson
        {
            get { return _answerInfoJson; }
            set { _answerInfoJson = value; }
        }

        /// <summary>
        /// 答卷内容
        /// </summary>
        [Ignore]
        public List<QuestionnaireAnswerInfoDto> AnswerInfoDtos
        {
            get
            {
                // An absent JSON value yields a fresh empty list.
                if (AnswerInfoJson.IsNull())
                    return new List<QuestionnaireAnswerInfoDto>();
                // Each get deserializes again, so changing the returned list does not alter the
                // row until the list is assigned back.
                return JsonConvert.DeserializeObject<List<QuestionnaireAnswerInfoDto>>(AnswerInfoJson);
            }
            set
            {
                // A null assignment is stored as an empty list, so the column becomes "[]".
                if (value == null)
                    value = new List<QuestionnaireAnswerInfoDto>();
                AnswerInfoJson = JsonConvert.SerializeObject(value);
            }
        }
    }
}
