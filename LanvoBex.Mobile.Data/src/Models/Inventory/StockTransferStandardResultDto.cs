using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Models.Inventory
{
    /// <summary>
    /// 销售标准-Dto
    /// </summary>
    public class StockTransferStandardResultDto
    {
        /// <summary>
        /// Id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 经销商Id
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// 经销商名称
        /// </summary>
        public string DistributorName { get; set; }

        /// <summary>
        /// 公司ID
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 总重量
        /// </summary>
        public decimal TotalWeight { get; set; }
        /// <summary>
        /// 总基本数量
        /// </summary>
        public decimal TotalBaseUnitQty { get; set; }
        /// <summary>
        /// 总最小单位数量
        /// </summary>
        public decimal TotalMinUnitQty { get; set; }

        /// <summary>
        /// 总Qty
        /// </summary>
        public decimal TotalQty { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 生效时间
        /// </summary>
        public DateTime? CheckDate { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 添加人
        /// </summary>
        public long CreateUserId { get; set; }

        /// <summary>
        /// 添加人名称
        /// </summary>
        public string CreateUserName { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime ModifyTime { get; set; }

        /// <summary>
        /// 明细
        /// </summary>
        [JsonProperty("Detls")]
        public List<StockTransferStandardDetailDto> Details { get; set; }
      
    }
}
