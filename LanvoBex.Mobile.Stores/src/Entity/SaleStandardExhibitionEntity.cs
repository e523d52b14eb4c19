/*
 * Maps one row of the sale_standard_exhibition SQLite table. The row is an exhibition detail of a
 * display standard, adding a serial number and a decimal rate to the product fields inherited from
 * SaleStandardBaseEntity. ToDto turns the row into a SaleStandardDetailExhibitionDto, so callers
 * can handle it through the SaleStandardDetailBaseDto type.
 */
using LanvoBex.Mobile.Data.Models.SaleStandards;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 排面类陈列标准明细本地实体
    /// </summary>
    [Table("sale_standard_exhibition")]
    public partial class SaleStandardExhibitionEntity : SaleStandardBaseEntity
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public int Sno { get; set; }

        /// <summary>
        /// 建议排面比例
        /// </summary>
        public decimal Rate { get; set; }

        /// <summary>
        /// Returns the base DTO type, so callers holding detail rows of several kinds can convert
        /// each one without knowing its table; the object built is still the exhibition DTO.
        /// </summary>
        public override SaleStandardDetailBaseDto ToDto()
        {
            // Copies the id, the standard id and each product level id and name one to one, then
            // Sno and Rate; Rate is passed on as stored, with no rounding or range check.
            return new SaleStandardDetailExhibitionDto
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
