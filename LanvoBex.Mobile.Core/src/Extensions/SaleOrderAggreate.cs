/*
 * Plain data holder that groups a list of sale order detail DTOs under three long keys.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Core.Extensions
{
    class SaleOrderAggreate
    {
        public long ProdId { get; set; }
        public long ItemTypeId { get; set; }
        public long AdditionalId { get; set; }

        /// <summary>
        /// Starts as null, because no initializer creates the list.
        /// </summary>
        public List<SaleOrderDetlEditRetDto> Items { get; set; }
    }
}
