/*
 * Maps one sales-item row of a sale standard, adding a sequence number and a Target string to the
 * product fields inherited from SaleStandardBaseEntity, and converts the row to the shared detail
 * DTO through ToDto.
 */
using LanvoBex.Mobile.Data.Models.SaleStandards;
using LanvoBex.Mobile.Data.Models.SaleStandards.Detail;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 销售达标-销售品项 实体类
    /// </summary>
    [Table("sale_standard_salesku")]
    public class SaleStandardSaleskuEntity : SaleStandardBaseEntity
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int Sno { get; set; }

        /// <summary>
        /// 指标
        /// </summary>
        public string Target { get; set; }

        /// <summary>
        /// 实体类转DTO
        /// </summary>
        /// <returns></returns>
        public override SaleStandardDetailBaseDto ToDto()
        {
            // Builds a SaleStandardDetailSaleskuDto by copying Id, SaleStandardId and the
            // inherited product ids and names one to one, then Sno and Target. No value is
            // computed or converted, so a new column must also be added here before it reaches the
            // DTO.
            SaleStandardDetailSaleskuDto dto = new SaleStandardDetailSaleskuDto()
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
                Sno = Sno,
                Target = Target
            };

            return dto;
        }
    }
}
