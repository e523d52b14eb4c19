/*
 * Holds one locally saved check of a display standard at a terminal customer, keyed by an
 * auto-increment Id and indexed by standard, customers, SigninKey and MMPKey for lookups. The
 * detail lists a check collects are kept as JSON text columns, because a SQLite row holds only
 * flat values. Each text column is paired with an [Ignore] property that Newtonsoft.Json converts
 * on every get and set. IsDraft marks a check saved before completion, and the JSON columns let
 * the page be rebuilt from it.
 */
using LanvoBex.Mobile.Data.Models.SaleStandards;
using LanvoBex.Mobile.Stores.Extensions;
using Newtonsoft.Json;
using SQLite;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Stores.Entity
{
    [Table("sale_standard_info")]
    public partial class SaleStandardInfoEntity : BaseEntity<long>
    {
        /// <summary>
        /// 主键（Id标识列）
        /// </summary>
        [PrimaryKey, AutoIncrement, NotNull]
        public override long Id { get; set; }

        /// <summary>
        /// 陈列标准Id
        /// </summary>
        [Indexed]
        public long StandardId { get; set; }

        /// <summary>
        /// 唯一标识，自添加
        /// </summary>
        [Indexed]
        public string SigninKey { get; set; }

        /// <summary>
        /// 标准门店
        /// </summary>
        [Indexed]
        public long StandardCustomerId { get; set; }

        /// <summary>
        /// 门店终端Id
        /// </summary>
        [Indexed]
        public long TerminalCustomerId { get; set; }

        /// <summary>
        /// 门店终端名称
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// 陈列标准编码
        /// </summary>
        public string SaleStandardCode { get; set; }

        /// <summary>
        /// 带排面cases的量化KEY
        /// </summary>
        [Indexed]
        public string MMPKey { get; set; }

        /// <summary>
        /// 排面SNO
        /// </summary>
        public string MMPKeySNO { get; set; }

        /// <summary>
        /// 检查时间
        /// </summary>
        public DateTime CheckTime { get; set; }

        /// <summary>
        /// 网点准入
        /// </summary>
        public string NetworkAccess { get; set; }

        /// <summary>
        /// 是否草稿
        /// </summary>
        public bool IsDraft { get; set; } = false;

        /// <summary>
        /// 排面类明细，帮助 IsDraft=true的情况下，恢复页面数据
        /// </summary>
        public string ExhibitionsJson { get; set; }

        /// <summary>
        /// [Ignore] keeps sqlite-net from mapping this list to a column, so only ExhibitionsJson is
        /// stored. The getter deserializes a new list on every read, so adding to or editing the
        /// returned list changes nothing stored until the list is assigned back through the setter.
        /// </summary>
        [Ignore]
        public List<SaleStandardExhibitionCommitDto> Exhibitions
        {
            get
            {
                // When IsNull reports no saved text, an empty list is returned instead of null, so
                // callers can iterate without a null check.
                if (ExhibitionsJson.IsNull()) return new List<SaleStandardExhibitionCommitDto>();

                // Text that is not valid JSON for this list type makes DeserializeObject throw,
                // and the exception reaches the caller.
                return JsonConvert.DeserializeObject<List<SaleStandardExhibitionCommitDto>>(ExhibitionsJson);
            }

            set
            {
                // A null assignment is stored as the JSON of an empty list, "[]", so a later read
                // yields an empty list rather than null.
                if (value == null) value = new List<SaleStandardExhibitionCommitDto>();
                this.ExhibitionsJson = JsonConvert.SerializeObject(value);
            }
        }

        /// <summary>
        /// 陈列类明细，帮助 IsDraft=true的情况下，恢复页面数据
        /// </summary>
        public string MerchandisingsJson { get; set; }

        /// <summary>
        /// Same pattern as Exhibitions: stored only through MerchandisingsJson, rebuilt on each
        /// read and written back only by assignment.
        /// </summary>
        [Ignore]
        public List<SaleStandardMerchandisingCommitDto> Merchandisings
        {
            get
            {
                if (MerchandisingsJson.IsNull()) return new List<SaleStandardMerchandisingCommitDto>();

                return JsonConvert.DeserializeObject<List<SaleStandardMerchandisingCommitDto>>(MerchandisingsJson);
            }

            set
            {
                // Null becomes an empty list before serializing, which matches the getter's
                // empty-list default.
                if (value == null) value = new List<SaleStandardMerchandisingCommitDto>();
                this.MerchandisingsJson = JsonConvert.SerializeObject(value);
            }
        }

        /// <summary>
        /// 销售单元类明细，帮助 IsDraft=true的情况下，恢复页面数据
        /// </summary>
        public string SaleskusJson { get; set; }

        /// <summary>
        /// Same pattern for sales-unit details: edits to the returned list must be assigned back to
        /// reach SaleskusJson.
        /// </summary>
        [Ignore]
        public List<SaleStandardSaleskuCommitDto> Saleskus
        {
            get
            {
                if (SaleskusJson.IsNull()) return new List<SaleStandardSaleskuCommitDto>();

                return JsonConvert.DeserializeObject<List<SaleStandardSaleskuCommitDto>>(SaleskusJson);
            }

            set
            {
                if (value == null) value = new List<SaleStandardSaleskuCommitDto>();
                this.SaleskusJson = JsonConvert.SerializeObject(value);
            }
        }

        /// <summary>
        /// 货架明细，帮助 IsDraft=true的情况下，恢复页面数据
        /// </summary>
        public string ShelfsJson { get; set; }

        /// <summary>
        /// Same pattern for shelf details, stored in ShelfsJson and rebuilt on each read.
        /// </summary>
        [Ignore]
        public List<DetailShelfCommitDto> Shelfs
        {
            get
            {
                if (ShelfsJson.IsNull()) return new List<DetailShelfCommitDto>();

                return JsonConvert.DeserializeObject<List<DetailShelfCommitDto>>(ShelfsJson);
            }

            set
            {
                if (value == null) value = new List<DetailShelfCommitDto>();
                this.ShelfsJson = JsonConvert.SerializeObject(value);
            }
        }

        /// <summary>
        /// SKU明细，帮助 IsDraft=true的情况下，恢复页面数据
        /// </summary>
        public string SkuDetailsJson { get; set; }

        /// <summary>
        /// Same pattern for SKU details, stored in SkuDetailsJson and rebuilt on each read.
        /// </summary>
        [Ignore]
        public List<SaleStandardSkuDetailCommitDto> SkuDetails
        {
            get
            {
                if (SkuDetailsJson.IsNull()) return new List<SaleStandardSkuDetailCommitDto>();

                return JsonConvert.DeserializeObject<List<SaleStandardSkuDetailCommitDto>>(SkuDetailsJson);
            }

            set
            {
                if (value == null) value = new List<SaleStandardSkuDetailCommitDto>();
                this.SkuDetailsJson = JsonConvert.SerializeObject(value);
            }
        }

        /// <summary>
        /// 固定回答问题，帮助 IsDraft=true的情况下，恢复页面数据
        /// </summary>
        public string FixedQuestionAnswerJson { get; set; }

        /// <summary>
        /// Unlike the list properties, this holds a single FixedQuestionCommitDto. With no saved
        /// text the getter returns a fresh default instance, not null.
        /// </summary>
        [Ignore]
        public FixedQuestionCommitDto FixedQuestionAnswer
        {
            get
            {
                if (FixedQuestionAnswerJson.IsNull()) return new FixedQuestionCommitDto();

                return JsonConvert.DeserializeObject<FixedQuestionCommitDto>(FixedQuestionAnswerJson);
            }

            set
            {
                // A null assignment is stored as the JSON of a default FixedQuestionCommitDto, so
                // this setter never writes a JSON null.
                if (value == null) value = new FixedQuestionCommitDto();
                this.FixedQuestionAnswerJson = JsonConvert.SerializeObject(value);
            }
        }

        /// <summary>
        /// 产品线固陈列定明细的实体集合，JSON格式
        /// </summary>
        public string NormalFixedDetailsJson { get; set; }

        [Ignore]
        public List<SaleStandardProdlineFixedCommitDto> NormalFixedDetails
        {
            get
            {
                if (NormalFixedDetailsJson.IsNull()) return new List<SaleStandardProdlineFixedCommitDto>();

                return JsonConvert.DeserializeObject<List<SaleStandardProdlineFixedCommitDto>>(NormalFixedDetailsJson);
            }

            set
            {
                if (value == null) value = new List<SaleStandardProdlineFixedCommitDto>();
                this.NormalFixedDetailsJson = JsonConvert.SerializeObject(value);
            }
        }

        /// <summary>
        /// 其它固陈列定明细的实体集合，JSON格式
        /// </summary>
        public string OtherFixedDetailsJson { get; set; }

        /// <summary>
        /// Unlike the properties above, this getter returns null when there is no saved text, so
        /// callers must check for null before use.
        /// </summary>
        [Ignore]
        public SaleStandardOtherFixedCommitDto OtherFixedDetails
        {
            get
            {
                if (OtherFixedDetailsJson.IsNull()) return null;

                return JsonConvert.DeserializeObject<SaleStandardOtherFixedCommitDto>(OtherFixedDetailsJson);
            }

            set
            {
                if (value == null)
                {
                    OtherFixedDetailsJson = null;
                }

                this.OtherFixedDetailsJson = JsonConvert.SerializeObject(value);
            }
        }

        /// <summary>
        /// 品种陈列明细的实体集合，JSON格式
        /// </summary>
        public string BreedsListJson { get; set; }

        /// <summary>
        /// Like OtherFixedDetails, missing BreedsListJson reads back as null rather than an empty
        /// list, so callers must handle both null and empty.
        /// </summary>
        [Ignore]
        public List<SaleStandardBreedsCommitDto> BreedsList
        {
            get
            {
                if (BreedsListJson.IsNull()) return null;

                return JsonConvert.DeserializeObject<List<SaleStandardBreedsCommitDto>>(BreedsListJson);
            }

            set
            {
                if (value == null)
                {
                    BreedsListJson = null;
                }

                this.BreedsListJson = JsonConvert.SerializeObject(value);
            }
        }

        /// <summary>
        /// A plain stored column kept apart from the indexed StandardId; nothing in this class
        /// copies one to the other.
        /// </summary>
        public long SaleStandardId { get; set; }
    }

    internal partial class SafetyDecimalConverter : JsonConverter<decimal>
    {
    }
}
