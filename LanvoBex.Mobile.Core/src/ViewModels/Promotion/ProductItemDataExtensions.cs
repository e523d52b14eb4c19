/*
 * Maps promotion product DTOs to ProductItemDataModel rows, one row per DTO, in input order. Each
 * row's units are sorted with the largest factor first. Every later unit's description states how
 * many of it fit into that first unit.
 */
using LanvoBex.Mobile.Data.Models.Promotion;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Core.ViewModels.Promotion
{
    public static class ProductItemDataExtensions
    {
        /// <summary>
        /// 促销每个tab页的数据转换UI展示ModeL
        /// </summary>
        /// <param name="itemDtos"></param>
        /// <returns></returns>
        public static List<ProductItemDataModel> Convert(this List<ProductItemDto> itemDtos, bool isShowOrgilPrice = true)
        {

            // Null or empty input gives a new empty list, so callers never receive null.
            if(itemDtos == null || itemDtos.Count == 0)
            {
                return new List<ProductItemDataModel>();
            }

            // 将ProductItemDto转化为ProductItemDataModel
            var viewModels = new List<ProductItemDataModel>();
            itemDtos.ForEach(item =>
            {

                var model = new ProductItemDataModel()
                {
                    Id = ((ProductBaseDto)item).Id,
                    Name = item.Name,
                    Image = ((ProductBaseDto)item).Photos.FirstOrDefault(t => t.ProdType == 1)?.PhotoPathUrl,
                    IsShowPromotionOrgPrice = isShowOrgilPrice
                };
                model.Units = new System.Collections.ObjectModel.ObservableCollection<ProductUnitDataModel>();

                //按系数、单位排序
                var items = ((ProductBaseDto)item).UnitPrices.OrderByDescending(t => t.UnitFactor).ThenBy(t => t.UnitType).ToList();

                for (var i = 0; i < items.Count; i++)
                {
                    var sku = items[i];

                    var unit = new ProductUnitDataModel()
                    {
                        Name = sku.UnitName,
                        Type = sku.UnitType,
                        Id = sku.Id,
                        Price = sku.Price,
                        Description = sku.UnitName,
                        Factor = sku.UnitFactor,
                        PromotionTotalCount = sku.PromotionTotalCount,
                        PromotionRemainingCount = sku.PromotionRemainingCount,
                        UserLimitCount = sku.UserLimitCount,
                        OriginalPrice = sku.OriginalPrice
                    };

                    if (i == 0)
                    {
                        unit.Description = sku.UnitName;
                    }
                    else
                    {
                        var firstItem = items[0];
                        // A unit with factor 0 keeps the plain UnitName set in its initializer,
                        // which avoids dividing by zero.
                        if (sku.UnitFactor > 0)
                        {
                            // For example, a first unit "case" with factor 24 and a unit "bottle"
                            // with factor 1 give ratio 24 and the description "bottle/24case".
                            // Factors 10 and 3 give 3.33, and "0.##" drops trailing zeros, so 2.50
                            // prints as "2.5".
                            var ratioValue = firstItem.UnitFactor / sku.UnitFactor;
                            unit.Description = $"{sku.UnitName}/{Math.Round(ratioValue, 2):0.##}{firstItem.UnitName}";
                        }
                    }

                    model.Units.Add(unit);
                }

                viewModels.Add(model);
            });

            return viewModels;
        }
    }
}
