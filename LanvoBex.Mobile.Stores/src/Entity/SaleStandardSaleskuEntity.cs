/*
 * Maps one row of the sale_standard_salesku table, a sales-unit detail of a display standard
 * carrying a serial number and a Target text on top of the inherited product fields, and converts
 * it to a SaleStandardDetailSaleskuDto through ToDto.
 */
using LanvoBex.Mobile.Data.Models.SaleStandards;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 销售单元类陈列标准明细本地实体
    /// </summary>
    [Table("sale_standard_salesku")]
    public partial class SaleStandardSaleskuEntity : SaleStandardBaseEntity
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public int Sno { get; set; }

        /// <summary>
        /// 目标
        /// </summary>
        public string Target { get; set; }

        /// <summary>
        /// Overrides the base conversion so the row can be handled alongside other detail kinds
        /// through SaleStandardDetailBaseDto.
        /// </summary>
        public override SaleStandardDetailBaseDto ToDto()
        {
            // Shared id and product fields are copied one to one, then Sno and Target; Target is
            // passed on as its stored string without parsing, and a null Target stays null.
            return new SaleStandardDetailSaleskuDto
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
                Target = this.Target
            };
        }
    }
}
