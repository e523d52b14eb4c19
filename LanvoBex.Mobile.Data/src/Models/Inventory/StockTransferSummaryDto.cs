using System;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Models.Inventory
{
    /// <summary>
    /// 仓库调拨- 单据统计Dto
    /// </summary>
    public class StockTransferSummaryDto
    {
        /// <summary>
        /// 调拨日期
        /// </summary>
        [JsonProperty("DoBillDate")]
        public DateTime Date { get; set; }

        /// <summary>
        /// 总重量
        /// </summary>
        [JsonProperty("TotalWeight")]
        public decimal Weight { get; set; }

      
    }
}
