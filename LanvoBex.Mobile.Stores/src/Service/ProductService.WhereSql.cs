/*
 * Builds SQL filter fragments for product queries: one limits products to a customer channel type,
 * the other requires usable stock in given warehouses. Each starts with " and", so the caller must
 * already have a WHERE clause, and each returns an empty string when its filter does not apply.
 */
using EzPinyin;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Inventory;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Request.Inventory;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class ProductService:BaseService<long,ProductEntity>
    {

        private string MatchChannelTypeWhereSql(string prodName, long? channelTypeId)
        {
            // A null id compares false here, so null, zero and negative ids add no filter.
            if (channelTypeId > 0)
            {
                // For prodName "p" and id 5 this gives " and (p.CustChannelTypeId isnull or
                // p.CustChannelTypeId is 0 or p.CustChannelTypeId = 5)", so products with no
                // channel type also match.
                return " and (" + prodName + "."+ nameof(ProductEntity.CustChannelTypeId) + " isnull or "+ prodName + "." + nameof(ProductEntity.CustChannelTypeId) + " is 0 or "
                    + $"{prodName}.{nameof(ProductEntity.CustChannelTypeId)} = {channelTypeId})";
            }
            return "";
        }

        /// <summary>
        /// 获取库存过滤条件
        /// </summary>
        /// <returns></returns>
        private string GetExtraWhereSql(bool filterStock, string prod, long? companyId, List<long> warehouseIds)
        {
            // Any missing input drops the stock filter entirely rather than matching no products.
            if (filterStock == false || companyId == null || companyId <= 0 || warehouseIds == null || warehouseIds.Count <= 0)
            {
                return "";
            }
            // A correlated subquery: prod is the outer product table's alias, and warehouse ids
            // [3,7] become "in (3,7)".
            var stockBalSql = "select ProdId from ic_stock_bal" +
                $" where {nameof(ICStockBalEntity.CompanyId)}={companyId} " +
                $" and ic_stock_bal.ProdId={prod}.Id " +
                $" and UsableQty >0 " +
                $" and WarehouseId in ({string.Join(",", warehouseIds)})";
            // EXISTS keeps a product when at least one matching warehouse row has positive usable
            // quantity.
            string whereSql = $" and EXISTS ({stockBalSql})";
            return whereSql;
        }
        #region 库存
        #endregion
    }
}
