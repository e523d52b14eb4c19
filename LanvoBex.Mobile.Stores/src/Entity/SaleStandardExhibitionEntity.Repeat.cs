/*
 * Maps one exhibition detail of a sale standard to "sale_standard_exhibition". The product
 * hierarchy ids and names come from SaleStandardBaseEntity, and this class adds a sequence number
 * and a rate. ToDto turns the row into its matching detail DTO.
 */
using LanvoBex.Mobile.Data.Models.SaleStandards;
using SQLite;
using static LanvoBex.Mobile.Data.Utility;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 标准售-设备
    /// </summary>
    [Table("sale_standard_exhibition")]
    public class SaleStandardExhibitionEntity : SaleStandardBaseEntity
    {
        /// <summary>
        /// 顺序号
        /// </summary>
        public int Sno { get; set; }

        /// <summary>
        /// 比例
        /// </summary>
        public decimal Rate { get; set; }

        /// <summary>
        /// Copies every base field, plus Sno and Rate, into a new SaleStandardDetailExhibitionDto
        /// and returns it as the base DTO type. A field added to SaleStandardBaseEntity must also
        /// be copied here, or it will be missing from the DTO. Callers must cast the result to
        /// reach Sno and Rate.
        /// </summary>
        public override SaleStandardDetailBaseDto ToDto()
        {
            return new SaleStandardDetailExhibitionDto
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
                Rate = Rate,
            };

        }
    }
}
