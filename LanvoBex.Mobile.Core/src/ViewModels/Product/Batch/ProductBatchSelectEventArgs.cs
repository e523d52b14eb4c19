/*
 * Carries the chosen product batches and a matched promotion result to handlers of a batch
 * selection event.
 */
using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Models.Sedo;

namespace LanvoBex.Mobile.Core.ViewModels.Product.Batch
{
    public class ProductBatchSelectEventArgs : EventArgs
    {
        public List<ProductBatchDto> Batches { get; set; }
        public PromotionPlanMatchResultDto Promotion { get; set; }
    }
}
