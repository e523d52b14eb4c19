/*
 * Holds one sale standard's header (name, org, channel type, standard type and collect type) and
 * its product lines. Each SaleStandardProductLine groups that line's shelf, SKU, exhibition,
 * SKU-facing and merchandising detail rows.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.SaleStandards
{
    using Enums;

    /// <summary>
    /// 陈列故事数据模型
    /// </summary>
    public class SaleStandardDto
    {
        /// <summary>
        /// 陈列标准Id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 陈列标准名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 组织
        /// </summary>
        public long OrgId { get; set; }
        /// <summary>
        /// 渠道类型
        /// </summary>
        public long CustChannelTypeId { get; set; }
        /// <summary>
        /// 陈列标准包含的产品线
        /// </summary>
        public List<SaleStandardProductLine> SaleStandardProductLines { get; set; }

        /// <summary>
        /// 陈列标准ID(新)
        /// </summary>
        public long SaleStandardId { get; set; }
        /// <summary>
        /// 陈列标准类型
        /// </summary>
        public SaleStandardType StandardType { get; set; }

        /// <summary>
        /// 陈列标准收集类型
        /// </summary>
        public SaleStandardCollectType CollectType { get; set; }
    }

    /// <summary>
    /// One product line inside a standard; Id, Code and Name identify it while the lists below
    /// carry its targets.
    /// </summary>
    public class SaleStandardProductLine
    {
        public long Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Each of the five detail lists starts as an empty list, so a line whose JSON omits a list
        /// still iterates as empty. SaleStandardProductLines on SaleStandardDto has no initializer
        /// and stays null when absent.
        /// </summary>
        public List<SaleStandardDetailShelfDto> ShelfDtos { get; set; } = new List<SaleStandardDetailShelfDto>();

        public List<SaleStandardDetailSkuDto> DetailSkuDtos { get; set; } = new List<SaleStandardDetailSkuDto>();

        public List<SaleStandardDetailExhibitionDto> ExhibitionDtos { get; set; } = new List<SaleStandardDetailExhibitionDto>();

        public List<SaleStandardDetailSaleskuDto> SaleskuDtos { get; set; } = new List<SaleStandardDetailSaleskuDto>();

        public List<SaleStandardDetailMerchandisingDto> MerchandisingDtos { get; set; } = new List<SaleStandardDetailMerchandisingDto>();
    }
}
