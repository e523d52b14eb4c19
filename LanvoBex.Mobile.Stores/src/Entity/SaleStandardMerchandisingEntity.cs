/*
 * Maps one row of the sale_standard_merchandising table. The row is a merchandising detail of a
 * display standard, adding a serial number, material requirements and an optional note to the
 * inherited product fields. The material id and name lists are [Ignore] properties that sqlite-net
 * does not store; their stored form is the pair of JSON text columns MaterialJson and
 * MaterialNameJson. ToDto reads those text columns, not the list properties, when it builds the
 * DTO.
 */
using LanvoBex.Mobile.Data.Models.SaleStandards;
using LanvoBex.Mobile.Stores.Extensions;
using Newtonsoft.Json;
using SQLite;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 陈列类陈列标准明细本地实体
    /// </summary>
    [Table("sale_standard_merchandising")]
    public partial class SaleStandardMerchandisingEntity : SaleStandardBaseEntity
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public int Sno { get; set; }

        /// <summary>
        /// 物料Id集合
        /// </summary>
        [Ignore]
        public List<string> Material { get; set; }

        /// <summary>
        /// 物料Id集合,实际存储
        /// </summary>
        public string MaterialJson { get; set; }

        /// <summary>
        /// 物料Name集合
        /// </summary>
        public string MaterialNameJson { get; set; }

        /// <summary>
        /// 物料Name集合
        /// </summary>
        [Ignore]
        public List<string> MaterialName { get; set; }

        /// <summary>
        /// 必选物料个数
        /// </summary>
        public int MaterialCount { get; set; }

        /// <summary>
        /// 此陈列是否必选
        /// </summary>
        public int RequireMaterial { get; set; }

        /// <summary>
        /// 是否显示备注
        /// </summary>
        public bool HasOtherContent { get; set; }

        /// <summary>
        /// 备注信息
        /// </summary>
        public string OtherContent { get; set; }

        /// <summary>
        /// Converts the row into a SaleStandardDetailMerchandisingDto returned under the base DTO
        /// type. A value set only on Material or MaterialName does not reach the result unless the
        /// matching JSON column is also set.
        /// </summary>
        public override SaleStandardDetailBaseDto ToDto()
        {
            // A material column with no saved text becomes an empty list. For example,
            // MaterialJson holding ["a","b"] gives Material two entries, while MaterialCount is
            // copied as stored and is not derived from that list.
            return new SaleStandardDetailMerchandisingDto
            {
                Id = this.Id,
                SaleStandardId = this.SaleStandardId,
                ProdLineId = this.ProdLineId,
                ManagementBrandId = this.ManagementBrandId,
                ProdBrandId = this.ProdBrandId,
                ProdCategoryId = this.ProdCategoryId,
                ProdBreedId = this.ProdBreedId,
                ProdSpecId = this.ProdSpecId,
                ProdBaseSpecId = this.ProdBaseSpecId,
                ProdId = this.ProdId,
                ProdLineName = this.ProdLineName,
                ProdLineCode = this.ProdLineCode,
                ManagementBrandName = this.ManagementBrandName,
                ProdBrandName = this.ProdBrandName,
                ProdCategoryName = this.ProdCategoryName,
                ProdBreedName = this.ProdBreedName,
                ProdSpecName = this.ProdSpecName,
                ProdBaseSpecName = this.ProdBaseSpecName,
                ProdName = this.ProdName,
                HasOtherContent = this.HasOtherContent,
                OtherContent = this.OtherContent,
                RequireMaterial = this.RequireMaterial,
                Sno = this.Sno,
                Material = this.MaterialJson.IsNull() ? new List<string>() : JsonConvert.DeserializeObject<List<string>>(this.MaterialJson),
                MaterialCount = this.MaterialCount,
                MaterialName = this.MaterialNameJson.IsNull() ? new List<string>() : JsonConvert.DeserializeObject<List<string>>(this.MaterialNameJson),
            };
        }
    }
}
