using LanvoBex.Mobile.Data.Models.SaleStandards;
using SQLite;
using static LanvoBex.Mobile.Data.Utility;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 标准售基类
    /// </summary>
    public abstract class SaleStandardBaseEntity: BaseEntity<long>
    {
        /// <summary>
        /// 标准售ID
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
        /// 产品大类ID
        /// </summary>
        public long ProdCategoryId { get; set; }

        /// <summary>
        /// 产品小类ID
        /// </summary>
        public long ProdBreedId { get; set; }

        /// <summary>
        /// 规格ID
        /// </summary>
        public long ProdSpecId { get; set; }

        /// <summary>
        /// 基本规格ID
        /// </summary>
        public long ProdBaseSpecId { get; set; }

        /// <summary>
        /// 商品ID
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
        /// 管理品牌名
        /// </summary>
        public string ManagementBrandName { get; set; }

        /// <summary>
        /// 产品品牌名
        /// </summary>
        public string ProdBrandName { get; set; }

        /// <summary>
        /// 产品大类名
        /// </summary>
        public string ProdCategoryName { get; set; }

        /// <summary>
        /// 产品小类名
        /// </summary>
        public string ProdBreedName { get; set; }
        /// <summary>
        /// 规格名
        /// </summary>
        public string ProdSpecName { get; set; }

        /// <summary>
        /// 基本规格
        /// </summary>
        public string ProdBaseSpecName { get; set; }

        /// <summary>
        /// 商品名
        /// </summary>
        public string ProdName { get; set; }

        /// <summary>
        /// 转成Dto
        /// </summary>
        /// <returns></returns>
        public abstract SaleStandardDetailBaseDto ToDto();
    }
}
