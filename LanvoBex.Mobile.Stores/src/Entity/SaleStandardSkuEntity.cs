/*
 * Maps one row of the sale_standard_sku table. The row is an SKU detail of a display standard,
 * adding a serial number, a key-SKU flag, two integer rates and two optional prices to the
 * inherited product fields. ToDto copies these into a SaleStandardDetailSkuDto returned under the
 * base DTO type, so SKU rows are converted in the same way as the other detail kinds.
 */
using LanvoBex.Mobile.Data.Models.SaleStandards;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// SKU类陈列标准明细本地实体
    /// </summary>
    [Table("sale_standard_sku")]
    public partial class SaleStandardSkuEntity : SaleStandardBaseEntity
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public int Sno { get; set; }

        /// <summary>
        /// 是否重点SKU
        /// </summary>
        public bool IsKeySku { get; set; }

        /// <summary>
        /// 本品比例
        /// </summary>
        public int RateOfWelnoto { get; set; }

        /// <summary>
        /// 全部比例
        /// </summary>
        public int RateOfTotal { get; set; }

        /// <summary>
        /// 建议零售价
        /// </summary>
        public decimal? SuggestPrice { get; set; }

        /// <summary>
        /// 最低零售价
        /// </summary>
        public decimal? MinimumPrice { get; set; }

        /// <summary>
        /// The conversion does no lookups or calculations; every value in the result comes straight
        /// from this row.
        /// </summary>
        public override SaleStandardDetailBaseDto ToDto()
        {
            // RateOfWelnoto and RateOfTotal are whole numbers copied unchanged. SuggestPrice and
            // MinimumPrice keep null when unset, so a missing price stays distinct from a price of
            // zero in the DTO.
            return new SaleStandardDetailSkuDto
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
                IsKeySku = this.IsKeySku,
                RateOfWelnoto = this.RateOfWelnoto,
                RateOfTotal = this.RateOfTotal,
                SuggestPrice = this.SuggestPrice,
                MinimumPrice = this.MinimumPrice
            };
        }
    }
}
