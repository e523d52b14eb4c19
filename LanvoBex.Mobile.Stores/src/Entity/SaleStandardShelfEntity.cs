/*
 * Maps one row of the sale_standard_shelf table, a shelf detail of a display standard with a
 * serial number, a decimal shelf rate and an optional section count. ToDto builds a
 * SaleStandardDetailShelfDto from it for callers that work with the base DTO type.
 */
using LanvoBex.Mobile.Data.Models.SaleStandards;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 货架类陈列标准明细本地实体
    /// </summary>
    [Table("sale_standard_shelf")]
    public partial class SaleStandardShelfEntity : SaleStandardBaseEntity
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public int Sno { get; set; }

        /// <summary>
        /// 货架比例
        /// </summary>
        public decimal Rate { get; set; }

        /// <summary>
        /// 货架层数
        /// </summary>
        public int? ShelfSectionNumber { get; set; }

        /// <summary>
        /// Returns the concrete shelf DTO under the base DTO type, so shelf rows convert the same
        /// way as the other detail kinds.
        /// </summary>
        public override SaleStandardDetailBaseDto ToDto()
        {
            // Copies the shared id and product fields plus Sno and Rate. ShelfSectionNumber is not
            // among the copied values, so it is available only on the entity.
            return new SaleStandardDetailShelfDto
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
                Sno = this.Sno,
                Rate = this.Rate
            };
        }
    }
}
