/*
 * Maps one display-item row of a sale standard to SQLite, adding a sequence number, material lists
 * and display flags to the product fields inherited from SaleStandardBaseEntity. The two material
 * lists persist only through their JSON text columns, and ToDto rebuilds them from those columns
 * into a SaleStandardDetailMerchandisingDto.
 */
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Models.SaleStandards;
using LanvoBex.Mobile.Data.Models.SaleStandards.Detail;
using LanvoBex.Mobile.Stores.Extensions;
using Newtonsoft.Json;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 销售达标-陈列单品 实体类
    /// </summary>
    [Table("sale_standard_merchandising")]
    public class SaleStandardMerchandisingEntity : SaleStandardBaseEntity
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int Sno { get; set; }

        /// <summary>
        /// 产品信息
        /// </summary>
        [Ignore]
        public List<string> Material { get; set; }

        /// <summary>
        /// These text columns are where the material codes and names are actually stored. SQLite
        /// ignores the Material and MaterialName list properties and ToDto does not read them, so
        /// list data reaches the DTO only after it has been serialized into these columns.
        /// </summary>
        public string MaterialJson { get; set; }
        public string MaterialNameJson { get; set; }

        /// <summary>
        /// 物料名称
        /// </summary>
        [Ignore]
        public List<string> MaterialName { get; set; }

        /// <summary>
        /// 陈列物料数量
        /// </summary>
        public int MaterialCount { get; set; }

        /// <summary>
        /// 是否必须有该陈列物料 true or false
        /// </summary>
        public int RequireMaterial { get; set; }

        /// <summary>
        /// 是否有其他陈列物料
        /// </summary>
        public bool HasOtherContent { get; set; }

        /// <summary>
        /// 其他陈列物料名称
        /// </summary>
        public string OtherContent { get; set; }

        /// <summary>
        /// 实体类转DTO
        /// </summary>
        /// <returns></returns>
        public override SaleStandardDetailBaseDto ToDto()
        {
            // Copies the inherited product fields and the local fields one by one. An unset
            // MaterialJson or MaterialNameJson yields an empty list; otherwise the JSON is parsed,
            // so ["A","B"] becomes a two-item list.
            SaleStandardDetailMerchandisingDto dto = new SaleStandardDetailMerchandisingDto()
            {
                Id = Id,
                SaleStandardId = SaleStandardId,
                ProdLineId = ProdLineId,
                ManagementBrandId = ManagementBrandId,
                ProdBrandId = ProdBrandId,
                ProdCategoryId = ProdCategoryId,
                ProdBreedId = ProdBreedId,
                ProdSpecId = ProdSpecId,
                ProdBaseSpecId = ProdBaseSpecId,
                ProdId = ProdId,
                ProdLineName = ProdLineName,
                ProdLineCode = ProdLineCode,
                ManagementBrandName = ManagementBrandName,
                ProdBrandName = ProdBrandName,
                ProdCategoryName = ProdCategoryName,
                ProdBreedName = ProdBreedName,
                ProdSpecName = ProdSpecName,
                ProdBaseSpecName = ProdBaseSpecName,
                ProdName = ProdName,
                HasOtherContent = HasOtherContent,
                Material = MaterialJson.IsNull() ?  new List<string>() : JsonConvert.DeserializeObject<List<string>>(MaterialJson),
                MaterialCount = MaterialCount,
                MaterialName = MaterialNameJson.IsNull() ? new List<string>() : JsonConvert.DeserializeObject<List<string>>(MaterialNameJson),
                OtherContent = OtherContent,
                RequireMaterial = RequireMaterial,
                Sno = Sno
            };

            // Returned as the base DTO type, so callers can handle every kind of sale-standard
            // detail through this one override.
            return dto;
        }
    }
}
