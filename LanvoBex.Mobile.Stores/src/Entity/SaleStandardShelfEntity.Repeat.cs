/*
 * Maps one shelf-display row of a sale standard, holding a sequence number, a decimal Rate and an
 * optional ShelfSectionNumber on top of the inherited product fields, and converts the row through
 * ToDto.
 */
using LanvoBex.Mobile.Data.Models.SaleStandards;
using LanvoBex.Mobile.Data.Models.SaleStandards.Detail;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 销售达标-货架陈列 实体类
    /// </summary>
    [Table("sale_standard_shelf")]
    public class SaleStandardShelfEntity : SaleStandardBaseEntity
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int Sno { get; set; }

        /// <summary>
        /// 占比
        /// </summary>
        public decimal Rate { get; set; }

        /// <summary>
        /// Nullable, so a row may leave it empty; ToDto below does not carry it into the DTO.
        /// </summary>
        public int? ShelfSectionNumber { get; set; }

        /// <summary>
        /// 实体类转DTO
        /// </summary>
        /// <returns></returns>
        public override SaleStandardDetailBaseDto ToDto()
        {
            // Copies the inherited product ids and names, Sno and Rate unchanged into a
            // SaleStandardDetailShelfDto, which is returned as the base detail DTO type.
            SaleStandardDetailShelfDto dto = new SaleStandardDetailShelfDto()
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
                Rate = Rate
            };

            return dto;
        }
    }
}
