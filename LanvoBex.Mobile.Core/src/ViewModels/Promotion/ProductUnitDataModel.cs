/*
 * One sellable unit of a promotion product, as filled by Convert. Description is the only property
 * that raises a change notification when set.
 */
using LanvoBex.Mobile.Data.Enums;
using System;

namespace LanvoBex.Mobile.Core.ViewModels.Promotion
{
    public class ProductUnitDataModel : NotificationObject
    {
        private string _description;
        public long Id { get; set; }
        public ProductUnitType Type { get; set; }
        public string Name { get; set; }

        public string Description
        {
            get { return _description; }
            set { SetProperty(ref _description, value); }
        }

        public decimal Price { get; set; }

        /// <summary>
        /// A larger factor means a bigger unit. Convert and GetSeckillDescription divide by it and
        /// skip units whose factor is 0.
        /// </summary>
        public decimal Factor { get; set; }
        public decimal? OriginalPrice { get; set; }

        public decimal? PromotionTotalCount { get; set; }

        public decimal? UserLimitCount { get; set; }

        public decimal? PromotionRemainingCount { get; set; }

    }
}
