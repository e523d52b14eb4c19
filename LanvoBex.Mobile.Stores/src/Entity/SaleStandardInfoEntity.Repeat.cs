/*
 * Stores one sale-standard submission as a single SQLite row in sale_standard_info. Keys and
 * sign-in data sit in their own columns, several of them indexed for lookups, while each nested
 * collection is kept as a JSON text column. Ignored wrapper properties such as Exhibitions and
 * FixedQuestionAnswer use Newtonsoft.Json to turn those columns into typed lists or objects on
 * every get, and back into JSON on every set, so SQLite only ever sees the string columns. When a
 * column passes the IsNull check, its wrapper returns a fresh empty list or object instead of
 * deserializing.
 */
using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Models.SaleStandards;
using LanvoBex.Mobile.Data.Models.SaleStandards.Detail;
using LanvoBex.Mobile.Stores.Extensions;
using Newtonsoft.Json;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 销售达标实体类
    /// warning:不要new该实体,该实体只能从表中读取操作数据
    /// </summary>
    [Table("sale_standard_info")]
    public class SaleStandardInfoEntity : BaseEntity<long>
    {
        /// <summary>
        /// Redeclares the inherited Id with PrimaryKey, AutoIncrement and NotNull, so SQLite
        /// assigns the value when a row is inserted.
        /// </summary>
        [PrimaryKey, AutoIncrement, NotNull]
        public override long Id { get; set; }
        /// <summary>
        /// 达标信息ID
        /// </summary>
        [Indexed] public long StandardId { get; set; }


        /// <summary>
        /// 关卡签到的客户ID
        /// </summary>
        [Indexed] public string SigninKey { get; set; }

        /// <summary>
        /// 门店终端ID
        /// </summary>
        [Indexed] public long StandardCustomerId { get; set; }

        /// <summary>
        /// 来源终端ID
        /// </summary>
        [Indexed] public long TerminalCustomerId { get; set; }

        /// <summary>
        /// 终端名称
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// 达标编号
        /// </summary>
        public string SaleStandardCode { get; set; }

        /// <summary>
        /// Indexed, so queries that filter on this key can use the index; it is stored as plain
        /// text.
        /// </summary>
        [Indexed] public string MMPKey { get; set; }

        /// <summary>
        /// Stored alongside MMPKey but not indexed.
        /// </summary>
        public string MMPKeySNO { get; set; }

        /// <summary>
        /// 签到时间
        /// </summary>
        public DateTime CheckTime { get; set; }

        /// <summary>
        /// 网络状态
        /// </summary>
        public string NetworkAccess { get; set; }

        /// <summary>
        /// 是否由草稿创建
        /// </summary>
        public bool IsDraft { get; set; }

        /// <summary>
        /// 销售达标展陈Json
        /// </summary>
        public string ExhibitionsJson { get; set; }
        /// <summary>
        /// Each of these JSON columns backs the ignored wrapper property with the same name minus
        /// the Json suffix. Writing the strings directly bypasses the wrappers' null-to-empty
        /// handling.
        /// </summary>
        public string MerchandisingsJson { get; set; }
        public string SaleskusJson { get; set; }
        public string ShelfsJson { get; set; }
        public string SkuDetailsJson { get; set; }

        /// <summary>
        /// Holds one serialized FixedQuestionCommitDto object rather than a list.
        /// </summary>
        public string FixedQuestionAnswerJson { get; set; }

        /// <summary>
        /// 销售达标展陈
        /// </summary>
        [Ignore]
        public List<SaleStandardExhibitionCommitDto> Exhibitions
        {
            // Deserializes on every read, so each call returns a new list. Changing items in the
            // returned list does not update ExhibitionsJson until the list is assigned back
            // through the setter.
            get
            {
                // When IsNull reports the column as unset, an empty list is returned without
                // calling the deserializer.
                if (ExhibitionsJson.IsNull())
                    return new List<SaleStandardExhibitionCommitDto>();
                return JsonConvert.DeserializeObject<List<SaleStandardExhibitionCommitDto>>(ExhibitionsJson);
            }
            // Serializes the whole list and replaces ExhibitionsJson. For example, assigning two
            // items writes a JSON array of two objects, and assigning null writes "[]".
            set
            {
                if (value == null)
                    value = new List<SaleStandardExhibitionCommitDto>();
                ExhibitionsJson = JsonConvert.SerializeObject(value);
            }
        }
        
        /// <summary>
        /// 陈列单品信息
        /// </summary>
        [Ignore]
        public List<SaleStandardMerchandisingCommitDto> Merchandisings
        {
            // Same read-copy pattern as Exhibitions, over MerchandisingsJson.
            get
            {
                if (MerchandisingsJson.IsNull())
                    return new List<SaleStandardMerchandisingCommitDto>();
                return JsonConvert.DeserializeObject<List<SaleStandardMerchandisingCommitDto>>(MerchandisingsJson);
            }
            set
            {
                if (value == null)
                    value = new List<SaleStandardMerchandisingCommitDto>();
                MerchandisingsJson = JsonConvert.SerializeObject(value);
            }
        }
        /// <summary>
        /// 销售品项
        /// </summary>
        [Ignore]
        public List<SaleStandardSaleskuCommitDto> Saleskus
        {
            get
            {
                if (SaleskusJson.IsNull())
                    return new List<SaleStandardSaleskuCommitDto>();
                return JsonConvert.DeserializeObject<List<SaleStandardSaleskuCommitDto>>(SaleskusJson);
            }
            set
            {
                if (value == null)
                    value = new List<SaleStandardSaleskuCommitDto>();
                SaleskusJson = JsonConvert.SerializeObject(value);
            }
        }
        /// <summary>
        /// 货架陈列
        /// </summary>
        [Ignore]
        public List<DetailShelfCommitDto> Shelfs
        {
            get
            {
                if (ShelfsJson.IsNull())
                    return new List<DetailShelfCommitDto>();
                return JsonConvert.DeserializeObject<List<DetailShelfCommitDto>>(ShelfsJson);
            }
            set
            {
                if (value == null)
                    value = new List<DetailShelfCommitDto>();
                ShelfsJson = JsonConvert.SerializeObject(value);
            }
        }
        /// <summary>
        /// SKU信息
        /// </summary>
        [Ignore]
        public List<SaleStandardSkuDetailCommitDto> SkuDetails
        {
            // Same pattern over SkuDetailsJson; its elements are SaleStandardSkuDetailCommitDto
            // values, not SaleStandardSkuDetailEntity rows.
            get
            {
                if (SkuDetailsJson.IsNull())
                    return new List<SaleStandardSkuDetailCommitDto>();
                return JsonConvert.DeserializeObject<List<SaleStandardSkuDetailCommitDto>>(SkuDetailsJson);
            }
            set
            {
                if (value == null)
                    value = new List<SaleStandardSkuDetailCommitDto>();
                SkuDetailsJson = JsonConvert.SerializeObject(value);
            }
        }
        /// <summary>
        /// 固定问题答案
        /// </summary>
        [Ignore]
        public FixedQuestionCommitDto FixedQuestionAnswer
        {
            // Returns a fresh FixedQuestionCommitDto when the column is unset, so callers get an
            // object with default property values instead of a deserialized one.
            get
            {
                if (FixedQuestionAnswerJson.IsNull())
                    return new FixedQuestionCommitDto();
                return JsonConvert.DeserializeObject<FixedQuestionCommitDto>(FixedQuestionAnswerJson);
            }
            // Null is replaced by a new default object, so afterwards the column holds that
            // object's JSON instead of staying unset.
            set
            {
                if (value == null)
                    value = new FixedQuestionCommitDto();
                FixedQuestionAnswerJson = JsonConvert.SerializeObject(value);
            }
        }
    }
}
