/*
 * Maps one SKU row of a sale standard. Beside the inherited product fields it keeps a key-SKU
 * flag, two integer rates and optional suggested and minimum prices, and ToDto copies all of them
 * into a SaleStandardDetailSkuDto.
 */
using LanvoBex.Mobile.Data.Models.SaleStandards;
using LanvoBex.Mobile.Data.Models.SaleStandards.Detail;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 销售达标-SKU信息 实体类
    /// </summary>
    [Table("sale_standard_sku")]
    public class SaleStandardSkuEntity : SaleStandardBaseEntity
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int Sno { get; set; }

        /// <summary>
        /// 是否关键SKU
        /// </summary>
        public bool IsKeySku { get; set; }

        /// <summary>
        /// 占集团比
        /// </summary>
        public int RateOfWelnoto { get; set; }

        /// <summary>
        /// 占总体比
        /// </summary>
        public int RateOfTotal { get; set; }

        /// <summary>
        /// 建议价/公斤
        /// </summary>
        public decimal? SuggestPrice { get; set; }

        /// <summary>
        /// 最低价/公斤
        /// </summary>
        public decimal? MinimumPrice { get; set; }

        /// <summary>
        /// 实体类转DTO
        /// </summary>
        /// <returns></returns>
        public override SaleStandardDetailBaseDto ToDto()
        {
            // Every field is copied as is. IsKeySku stays a bool column here, and SuggestPrice and
            // MinimumPrice keep their nullability, which requires nullable DTO properties, so a
            // null price stays null in the DTO instead of turning into 0.
            SaleStandardDetailSkuDto dto = new SaleStandardDetailSkuDto()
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
                IsKeySku = IsKeySku,
                RateOfWelnoto = RateOfWelnoto,
                RateOfTotal = RateOfTotal,
                SuggestPrice = SuggestPrice,
                MinimumPrice = MinimumPrice
            };

            // Callers receive the result as SaleStandardDetailBaseDto and must cast it to reach
            // the SKU-specific fields.
            return dto;
        }
    }
}
