/*
 * Validates the sales standard fill page one tab at a time. For a tab index,
 * ChangTabCheckEmptyWith reads that tab's item list from each module in a fixed order: exhibition,
 * SKU target, shelf, SKU detail, then merchandising. It stops at the first item whose CheckValid
 * fails and passes that item's message out. The gold shop check runs last. CommitCheckEmptyWith
 * repeats this over every entry in TabModels, in order, and stops at the first tab that fails.
 */
using LanvoBex.Mobile.Core.ViewModels.InformationCollection.SaleStandards;
using LanvoBex.Mobile.Core.ViewModels.InformationCollection.SaleStandards.SubViewModels;
using LanvoBex.Mobile.Core.Extensions;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection.SaleStandards
{
    public class FillSalesCheckEmptyViewModel
    {
        public FillSalesCheckEmptyViewModel()
        {                   
        }

        public bool CommitCheckEmptyWith(FillSalesStandardMainViewModel fillViewModel, out string message)
        {
            // This text is kept only when TabModels is empty; otherwise each tab's check sets
            // message first and overwrites it.
            message = "请填写必填项";
            var isFine = false;
            foreach(var tabItem in fillViewModel.TabModels)
            {            
                var result = ChangTabCheckEmptyWith(fillViewModel, tabItem.Index, out message);
                if (result == false)
                {
                    isFine = true; 
                    break;
                }
            }

            return isFine;
        }

        public bool ChangTabCheckEmptyWith(FillSalesStandardMainViewModel fillViewModel, int currentIndex, out string message)
        {
            // Every item check writes into this same out variable. After a failure it holds the
            // failing item's text; after a pass it holds whatever that passing check left there.
            message = null;

            //特陈模块
            //填写页
            var exhibitions = fillViewModel.ExhibitionViewModel.All[currentIndex];
            foreach (var item in exhibitions)
            {
                var check = item.CheckValid(out message);
                if (check == false)
                {
                    return false;
                } 
            }

            //sku模块
            //填写页
            var sKUTargets = fillViewModel.SKUTargetViewModel.SKUTargets[currentIndex];
            foreach (var item in sKUTargets)
            {
                var check = item.CheckValid(out message);
                if (check == false)
                {
                    return false;
                }
            }
            //货架模块
            //填写页
            var shelfs = fillViewModel.ShelfViewModel.Shelfs[currentIndex];
            foreach (var item in shelfs)
            {
                var check = item.CheckValid(out message);
                if (check == false)
                {
                    return false;
                }
            }
            //sku细节模块
            //填写页
            var sKUDetails = fillViewModel.SKUDetailViewModel.SkuDetails[currentIndex];
            foreach (var skuDetail in sKUDetails)
            {
                var check = skuDetail.CheckValid(out message);
                if (check == false)
                {
                    return false;
                }

            }


            //生动化模块
            //填写页
            var merchandisings = fillViewModel.MerchandisingViewModel.All[currentIndex];
            foreach (var item in merchandisings)
            {
                var check = item.CheckValid(out message);
                if (check == false)
                {
                    return false;
                }
            }

            //特价商品和海报档期填写状态
            if (fillViewModel.IsGold && fillViewModel.GoldShopViewModel.ProdLineName.Contains("油－小包装") && !fillViewModel.GoldShopViewModel.CheckValid(out message))
            {
                // This is reached only for gold shops whose product line name contains the given
                // text and whose three option groups are not all chosen. The message then comes
                // from GoldShopViewModel.CheckValid.
                return false;
            }

            return true;
        }
    }
}
