/*
 * Limits product searches and product-line queries to the distributor's warehouses, with stock
 * filtering on, unless the list is picking items for a sales return. For a return, both hooks
 * return at once and the base product list rules stay in force. Stock validation is required only
 * for van sales orders that are not returns.
 */
using LanvoBex.Mobile.Core.ViewModels.Sales;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Request.Product;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.VanOrder
{
    public class VanOrderProductListViewModel: Sales.ProductListViewModel
    {
        private readonly List<long> _vanWarehouseIds = new List<long>();

        protected override async Task BeforeSearchAsync(ProductQueryCondition condition, int pageNumber,CancellationToken cancellationToken)
        {
            if (IsSalesReturn)//退货时,选择产品时,用正常订单规则
            {
                return;
            }
            condition.WarehouseIds = await AssertWarehouseIdsAsync(cancellationToken) ;
            condition.FilterStock = true;
        }

        protected override async Task BeforeQueryProductLineAsync(ProductLineQueryCondition condition)
        {
            if (IsSalesReturn)//退货时,选择产品时,用正常订单规则
            {
                return;
            }
            condition.WarehouseIds = await AssertWarehouseIdsAsync();
            condition.FilterStock = true;
        }

        /// <summary>
        /// The service is asked again on every search and every product-line query, and no result
        /// is kept between calls.
        /// </summary>
        private async Task<List<long>> AssertWarehouseIdsAsync(CancellationToken cancellationToken=default)
        {
            return await ProductService.GetWarehouseIdsAsync(DistributorId, true, cancellationToken);
        }

        public override bool IsRequiredValidStock => !IsSalesReturn && OrderType == OrderTypeEnum.VanSalesOrder;
    }
}
