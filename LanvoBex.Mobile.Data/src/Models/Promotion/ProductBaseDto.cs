/*
 * Abstract base for product DTOs. Every member is virtual, so subclasses such as ProductItemDto
 * can override them and attach their own JSON keys.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Promotion
{
    public abstract class ProductBaseDto
    {
        /// <summary>
        /// SQLite 端商品ID
        /// </summary>
        public virtual long Id { get; set; }

        public virtual decimal TotalStock { get; set; }

        public virtual List<ProductPhotoDto> Photos { get; set; }

        public virtual List<ProductSkuItemDto> UnitPrices { get; set; }
    }
}
