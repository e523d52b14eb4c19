/*
 * Builds filter predicates for warehouse entities from a query condition. GetQuery adds one
 * expression for each populated field of the condition, so callers get a list of separate
 * predicates. Building the list runs no query and touches no data.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// 仓库
    /// </summary>
    public class WarehouseService : BaseService<long, WarehouseEntity>, IWarehouseService
    {
        public WarehouseService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }


        /// <summary>
        /// A condition with no populated fields yields an empty list, just as a null condition
        /// does.
        /// </summary>
        internal List<Expression<Func<WarehouseEntity, bool>>> GetQuery(WareHouseQueryCondition condition)
        {
            List<Expression<Func<WarehouseEntity, bool>>> funList = new List<Expression<Func<WarehouseEntity, bool>>>();
            if (condition == null)
            {
                return new List<Expression<Func<WarehouseEntity, bool>>>();
            }
            // A single-element list uses equality instead of Contains, so TypeCodes ["2"] becomes
            // t.TypeCode == "2".
            if (condition.TypeCodes?.Count > 0)
            {
                if (condition.TypeCodes.Count == 1)
                {
                    // These lambdas capture condition itself, so its lists are read when the
                    // expression is evaluated, not at this point.
                    funList.Add(t => t.TypeCode == condition.TypeCodes[0]);
                }
                else
                {
                    funList.Add(t => condition.TypeCodes.Contains(t.TypeCode));
                }
            }
            if (condition.IsValid.HasValue)
            {
                funList.Add(t => t.IsValid == condition.IsValid.Value);
            }
            // A null, zero or negative DistributorId adds no filter, so .Value is reached only
            // after this check passes.
            if (condition.DistributorId.GetValueOrDefault() > 0)
            {
                funList.Add(t => t.DistributorId == condition.DistributorId.Value);
            }
            if (condition.CodeDistributors?.Count > 0)
            {
                // Each entry must be a code and a distributor id joined by '&': code W01 with
                // distributor 15 matches only "W01&15".
                funList.Add(t => condition.CodeDistributors.Contains(t.Code + "&" + t.DistributorId.ToString()));
            }
            if (!string.IsNullOrWhiteSpace(condition.NameCode))
            {
                // The text is trimmed into a local so the predicate captures the trimmed value,
                // and it then matches a substring of either the name or the code.
                string nameCode = condition.NameCode.Trim();
                funList.Add(t => t.Name.Contains(nameCode) || t.Code.Contains(nameCode));
            }
            if (!string.IsNullOrWhiteSpace(condition.Name))
            {
                // Unlike NameCode, this trimmed text is matched against the name only.
                string name = condition.Name.Trim();
                funList.Add(t => t.Name.Contains(name));
            }
            if (condition.Ids?.Count > 0)
            {
                if (condition.Ids.Count == 1)
                {
                    funList.Add(t => t.Id == condition.Ids[0]);
                }
                else
                {
                    funList.Add(t => condition.Ids.Contains(t.Id));
                }
            }
            if (condition.Codes?.Count > 0)
            {
                if (condition.Codes.Count == 1)
                {
                    funList.Add(t => t.Code == condition.Codes[0]);
                }
                else
                {
                    funList.Add(t => condition.Codes.Contains(t.Code));
                }
            }
            if (condition.IsfilterGXP)
            {
                // This excludes warehouses whose TypeCode equals the string form of
                // ShareWarehouse's GetIntValue.
                var typeCode = WarehouseTypeEnum.ShareWarehouse.GetIntValue().ToString();
                funList.Add(t => t.TypeCode != typeCode);
            }
            // This excludes the DistributorWarehouse type code in the same way, and both
            // exclusions can apply together.
            if (condition.IsfilterFX)
            {
                var typeCode = WarehouseTypeEnum.DistributorWarehouse.GetIntValue().ToString();
                funList.Add(t => t.TypeCode != typeCode);
            }
            // The entries are independent expressions, and this method does not combine them.
            return funList;
        }
    }

}
