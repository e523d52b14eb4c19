/*
 * Display model for one row in a promotion tab's product list, built by the Convert extension.
 * Most pricing and count properties are recomputed on each read from the unit with the lowest
 * Price; among equal prices, the first in Units order wins. MinimumPrice and GetSeckillDescription
 * handle a null or empty Units themselves. The other Units-based getters need Units to be set.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Promotion;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace LanvoBex.Mobile.Core.ViewModels.Promotion
{
    /// <summary>
    /// 促销每个tab页商品列表展示
    /// </summary>
    public class ProductItemDataModel : NotificationObject
    {
        public long Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// 商品图片：有存在取不到图片的情况
        /// </summary>
        public string Image { get; set; }

        /// <summary>
        /// 商品最低售价
        /// </summary>

        public decimal MinimumPrice => Units == null || Units.Any() == false ? 0 : Units.Min(x => x.Price);


        public ObservableCollection<ProductUnitDataModel> Units { get; set; }

        /// <summary>
        /// 秒杀是单位最小的原价
        /// </summary>
        public decimal? OriginalPrice
        {
            get
            {
                // Returns 0 when there are no units or when the cheapest unit has no
                // OriginalPrice.
                return Units.OrderBy(x => x.Price).FirstOrDefault()?.OriginalPrice ?? 0;
            }
        }

        public decimal? PromotionTotalCount => Units.OrderBy(x => x.Price).FirstOrDefault()?.PromotionTotalCount;
        public decimal? UserLimitCount => Units.OrderBy(x => x.Price).FirstOrDefault()?.UserLimitCount;

        /// <summary>
        /// These return null when there are no units. IsLimit then compares null &gt; 0, which is
        /// false.
        /// </summary>
        public decimal? PromotionRemainingCount => Units.OrderBy(x => x.Price).FirstOrDefault()?.PromotionRemainingCount;


        /// <summary>
        /// 是否限购
        /// </summary>
        public bool IsLimit => UserLimitCount > 0;


        /// <summary>
        /// 是否显示启单位
        /// </summary>
        public bool IsShowQi => Units.Count > 1;

        /// <summary>
        /// 秒杀单位最小的售价
        /// </summary>
        public decimal? Price
        {
            get
            {
                // Returns null when there are no units.
                var item = Units.OrderBy(x => x.Price).FirstOrDefault();
                return item?.Price;
            }
        }

        /// <summary>
        /// 对应产品描述
        /// </summary>
        public string ProductDesc => GetSeckillDescription();

        //剩余数量
        public string LimitDesc => "仅剩" + PromotionRemainingCount + "件";

        public double SalesQty { get; set; }


        //剩余比例
        public decimal LimitRadio => getLimitRadio();

        /// <summary>
        /// 秒杀是可能存在也不存在启单位,是否展示原价
        /// </summary>
        public bool IsShowPromotionOrgPrice { get; set; } = true;

        public string GetSeckillDescription()
        {
            var overallResult = string.Empty;

            if (Units == null || Units.Count == 0)
            {
                return overallResult;
            }

            // Both lines pick the unit with the largest Factor, so firstUnit is unitsArray[0]. The
            // loop then runs from the smallest unit up and stops before index 0.
            var unitsArray = Units.OrderByDescending(t => t.Factor).ToArray();
            var firstUnit = Units.OrderByDescending(x => x.Factor).FirstOrDefault();
            var sourceString = new StringBuilder();

            sourceString.Append(firstUnit.Name ?? "");
            if (unitsArray.Length >= 1)
            {
                for (var i = unitsArray.Length - 1; i > 0; i--)
                {
                    var unit = unitsArray[i];

                    if (unit.Factor > 0)
                    {
                        var ratioValue = firstUnit.Factor / unit.Factor;

                        // Units case (12), box (6) and piece (1) produce "case | piece/12case |
                        // box/2case". Units with factor 0 are left out.
                        sourceString.Append($" | {unit.Name}/{Math.Round(ratioValue, 2):0.##}{firstUnit.Name}");
                    }
                }
            }
            return sourceString.ToString();
        }

        /// <summary>
        /// 剩余比例
        /// </summary>
        /// <returns>剩余比例：(总数量-剩余数量)/总数量</returns>
        public decimal getLimitRadio()
        {
            //总数量为空或不大于0
            if (PromotionTotalCount.GetValueOrDefault() <= 0)
                return 0;

            // For a total of 100 and 30 remaining, the result is (100-30)/100 = 0.7. A null
            // remaining count makes the numerator null, and the result becomes 0.
            var limitRadio = (PromotionTotalCount - PromotionRemainingCount) / (PromotionTotalCount.HasValue ? PromotionTotalCount.Value : 1);
            return limitRadio.GetValueOrDefault();
        }


    }
}
