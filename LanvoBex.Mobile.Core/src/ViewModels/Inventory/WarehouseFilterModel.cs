/*
 * Wraps a warehouse in a filter button labelled with its name, exposing its id, code and type
 * code.
 */
using System;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models.Product;

namespace LanvoBex.Mobile.Core.ViewModels.Inventory
{
    public class WarehouseFilterModel : FilterButtonModel<WareHouseDto>
    {
        public WarehouseFilterModel(WareHouseDto warehouse) : base(warehouse.Name, warehouse)
        {
        }

        public long Id => Data.Id;
        public string Code => Data.Code;
        public string TypeCode => Data.TypeCode;
        public bool IsVanSale => Data.IsVanSale();
        /// <summary>
        /// Gives van-sale warehouses a suffix text and ordinary ones an empty string, so their
        /// labels show nothing extra.
        /// </summary>
        public string ExtText => IsVanSale ? "（车销仓）" : "";
    }
}
