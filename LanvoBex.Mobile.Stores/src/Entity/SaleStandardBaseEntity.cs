using LanvoBex.Mobile.Data.Models.SaleStandards;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 销售标准基类
    /// </summary>
    public abstract partial class SaleStandardBaseEntity : BaseEntity<long>
    {

        /// <summary>
        /// 销售标准值
        /// </summary>
        public abstract SaleStandardDetailBaseDto ToDto();


        /// <summary>
        /// 销售标准Id
        /// </summary>
        [Indexed]
        public long SaleStandardId { get; set; }


        /// <summary>
        /// 产品线ID
        /// </summary>
        public long ProdLineId { get; set; }


        /// <summary>
        /// 管理品牌ID
        /// </summary>
        public long ManagementBrandId { get; set; }

        /// <summary>
        /// 产品品牌ID
        /// </summary>
        public long ProdBrandId { get; set; }


        /// <summary>
        /// 产品类别ID
        /// </summary>
        public long ProdCategoryId { get; set; }
    

        /// <summary>
        /// 产品品类ID
        /// </summary>
        public long ProdBreedId { get; set; }


        /// <summary>
        /// 产品规格ID
        /// </summary>
        public long ProdSpecId { get; set; }


        /// <summary>
        /// 产品基本规格ID
        /// </summary>
        public long ProdBaseSpecId { get; set; }


        /// <summary>
        /// 产品ID
        /// </summary>
        public long ProdId { get; set; }
    

        /// <summary>
        /// 产品线名称
        /// </summary>
        public string ProdLineName { get; set; }


        /// <summary>
        /// 产品线编码
        /// </summary>
        public string ProdLineCode { get; set; }


        /// <summary>
        /// 管理品牌名称
        /// </summary>
        public string ManagementBrandName { get; set; }


        /// <summary>
        /// 产品品牌名称
        /// </summary>
        public string ProdBrandName { get; set; }


        /// <summary>
        /// 产品类别名称
        /// </summary>
        public string ProdCategoryName { get; set; }


        /// <summary>
        /// 产品品类名称
        /// </summary>
        public string ProdBreedName { get; set; }


        /// <summary>
        /// 产品规格名称
        /// </summary>
        public string ProdSpecName { get; set; }


        /// <summary>
        /// 产品基本规格名称
        /// </summary>
        public string ProdBaseSpecName { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProdName { get; set; }
    }
}
