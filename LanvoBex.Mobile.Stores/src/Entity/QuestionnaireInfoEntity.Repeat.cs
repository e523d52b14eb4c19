/*
 * Maps one questionnaire fill record to the "questionnaire_info" table. Its Id overrides the base
 * key as a local autoincrement primary key. Answers are kept as JSON text in AnswerInfoJson.
 * AnswerInfoDtos is an unmapped view that converts to and from that text on every access.
 */
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Questionnaire;
using LanvoBex.Mobile.Stores.Extensions;
using Newtonsoft.Json;
using SQLite;
using System.Collections.Generic;
using static LanvoBex.Mobile.Data.Utility;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 调研问卷填写记录
    /// </summary>
    [Table("questionnaire_info")]
    public class QuestionnaireInfoEntity: BaseEntity<long>
    {
        /// <summary>
        /// 自增主键
        /// </summary>
        [PrimaryKey, AutoIncrement, NotNull]
        public override long Id { get; set; }

        /// <summary>
        /// 是否草稿
        /// </summary>
        [Indexed]
        public bool IsDraft { get; set; }

        /// <summary>
        /// 问卷Id
        /// </summary>
        [Indexed]
        public long QuestionnaireId { get; set; }

        /// <summary>
        /// 消费者Id
        /// </summary>
        [Indexed]
        public long CustId { get; set; }

        /// <summary>
        /// 标准客户Id
        /// </summary>
        [Indexed]
        public long StandardCustId { get; set; }

        /// <summary>
        /// 消费者名称
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// 消费者类型
        /// </summary>
        public int CustType { get; set; }

        /// <summary>
        /// IP地址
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
        /// 是否匿名录入
        /// </summary>
        public bool IsAnonymous { get; set; }

        /// <summary>
        /// 前台提交的问卷相关json
        /// </summary>
        public string AnswerInfoJson { get; set; }

        /// <summary>
        /// 前台保存的题目信息
        /// </summary>
        [Ignore]
        public List<QuestionnaireAnswerInfoDto> AnswerInfoDtos
        {
            // Each read deserializes afresh, so edits made to the returned list are not saved. To
            // change the stored JSON, assign the list back through the setter.
            get
            {
                // When IsNull reports the stored text as null, callers get an empty list instead
                // of null.
                if (AnswerInfoJson.IsNull())
                    return new List<QuestionnaireAnswerInfoDto>();

                // With Json.NET, malformed JSON throws here rather than returning an empty list.
                return JsonConvert.DeserializeObject<List<QuestionnaireAnswerInfoDto>>(this.AnswerInfoJson);
            }
            set
            {
                // A null assignment becomes an empty list, so the column is written as "[]" rather
                // than left null.
                if (value == null)
                    value = new List<QuestionnaireAnswerInfoDto>();

                // The property has no storage of its own. Only the AnswerInfoJson column is
                // updated.
                this.AnswerInfoJson = JsonConvert.SerializeObject(value);
            }
        }
    }

}
