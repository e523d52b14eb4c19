/*
 * Shared base for the standard detail rows, carrying the product hierarchy ids (line, management
 * brand, brand, category, breed, spec, base spec, product) plus their names.
 * SaleStandardBaseCommitDto.SetBaseFields copies the nine ids Id through ProdId from it into a
 * commit row; SaleStandardId and the name strings are not copied.
 */
namespace LanvoBex.Mobile.Data.Models.SaleStandards
{
    public abstract class SaleStandardDetailBaseDto
    {
        public long Id { get; set; }

        public long SaleStandardId { get; set; }

        public long ProdLineId { get; set; }

        public long ManagementBrandId { get; set; }

        public long ProdBrandId { get; set; }

        public long ProdCategoryId { get; set; }

        public long ProdBreedId { get; set; }

        public long ProdSpecId { get; set; }

        public long ProdBaseSpecId { get; set; }

        public long ProdId { get; set; }

        public string ProdLineName { get; set; }
        public string ProdLineCode { get; set; }
        public string ManagementBrandName { get; set; }

        public string ProdBrandName { get; set; }

        public string ProdCategoryName { get; set; }

        public string ProdBreedName { get; set; }

        public string ProdSpecName { get; set; }

        public string ProdBaseSpecName { get; set; }

        public string ProdName { get; set; }
    }
}
