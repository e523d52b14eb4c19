/*
 * Groups the brand, product and specification choices found under one category id. Each choice is
 * a ConsumptionSelectItem that carries its own CategoryId, id, name, competitor flag and audit
 * fields.
 */
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.KeyAccount.Consumption
{
    /// <summary>
    /// The three lists are independent of each other. Nothing here links a product to its brand, or
    /// a specification to its product, beyond the CategoryId values they share.
    /// </summary>
    public class ConsumptionSelectItemDto
    {
        /// <summary>
        /// 分类id
        /// </summary>
        public long CategoryId { get; set; }
        /// <summary>
        /// 品牌列表viewmodel集合
        /// </summary>
        public List<ConsumptionSelectItem> BrandListViewDtos { get; set; }
        /// <summary>
        /// 产品列表viewmodel集合
        /// </summary>
        public List<ConsumptionSelectItem> ProductListViewDtos { get; set; }
        /// <summary>
        /// 规格列表viewmodel集合
        /// </summary>
        public List<ConsumptionSelectItem> SpecificationListViewDtos { get; set; }
    }



    /// <summary>
    /// One entry type shared by the brand, product and specification lists of
    /// ConsumptionSelectItemDto.
    /// </summary>
    public class ConsumptionSelectItem
    {
        public long CategoryId { get; set; }
        public long Id { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 是否另类品牌
        /// </summary>
        public bool IsCompetitive { get; set; }
        /// <summary>
        /// In the audit fields, unset times read null because they are nullable DateTime, while
        /// unset user ids read 0.
        /// </summary>
        public bool IsValid { get; set; }
        //
        // 摘要:
        //     创建人Id
        public long CreateUserId { get; set; }
        //
        // 摘要:
        //     创建时间
        public DateTime? CreateTime { get; set; }
        //
        // 摘要:
        //     修改人Id
        public long ModifyUserId { get; set; }
        //
        // 摘要:
        //     修改时间
        public DateTime? ModifyTime { get; set; }
        //
        // 摘要:
        //     创建人名称
        public string CreateUserName { get; set; }
        //
        // 摘要:
        //     修改人名称
        public string ModifyUserName { get; set; }
    }
}
