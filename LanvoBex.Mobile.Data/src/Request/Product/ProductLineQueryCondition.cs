/*
 * Filters product lines by company, warehouses, distributor, channel, business line and product
 * ids. It also builds a text key from CompanyId and WarehouseIds only. GetHashCode and ToString
 * both return results from that key, so two conditions that differ only in other members hash
 * alike and print alike.
 */
using LanvoBex.Mobile.Data.Enums;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Product
{
    public class ProductLineQueryCondition
    {
        /// <summary>
        /// 公司Id
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 是否是经销商
        /// </summary>
        public bool IsDistributor { get; set; }

        /// <summary>
        /// 仓库
        /// </summary>
        public List<long> WarehouseIds { get; set; }

        /// <summary>
        /// Hashes the key text, so the same CompanyId with the same warehouse ids in the same order
        /// gives the same hash. Equals is not overridden, so equality between instances is still by
        /// reference.
        /// </summary>
        public override int GetHashCode()
        {
            return HashString.GetHashCode();
        }
        private string HashString
        {
            get
            {
                // Without warehouses the key is just the company id, for example 12. With
                // warehouses 3 and 5 it becomes 12_3_5. An empty list gives 12_, because
                // string.Join of no items returns an empty string.
                if (this.WarehouseIds == null)
                {
                    return this.CompanyId.ToString();
                }
                else
                    return this.CompanyId.ToString() + "_" + string.Join('_', this.WarehouseIds);
            }
        }

        /// <summary>
        /// 按仓库数量过滤可选的产品线
        /// </summary>
        public bool FilterStock { get; set; } = false;

        /// <summary>
        /// 经销商标识，大于 0 代表筛选经销商产品线
        /// </summary>
        public long? DistributorId { get; set; }

        public long? ChannelTypeId { get; set; }

        /// <summary>
        /// 业务线
        /// </summary>
        public BusinessLineEnum? BusinessLine { get; set; }

        public long? BusinessLineId { get; set; }

        /// <summary>
        /// 产品编码列表为空时查询产品线，不为空时查询这些产品编码的产品线
        /// </summary>
        public List<long> ProdIds { get; set; }

        /// <summary>
        /// Returns the same key text that the hash is computed from.
        /// </summary>
        public override string ToString()
        {
            return HashString;
        }

        /// <summary>
        /// 过滤非本公司产品线
        /// </summary>
        public bool IsLimitNotWelnoto { get; set; }

    }
}
