/*
 * Product update request: Models lists the ProductItemWebDto items to change, and IsBatchUpdate
 * flags a batch edit.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Web.Request
{
    public class UpdateProductDto
    {
        /// <summary>
        /// 是否批量修改
        /// </summary>
        public bool IsBatchUpdate { get; set; }

        /// <summary>
        /// 需要修改的产品
        /// </summary>
        public List<ProductItemWebDto> Models { get; set; }
    }
}
