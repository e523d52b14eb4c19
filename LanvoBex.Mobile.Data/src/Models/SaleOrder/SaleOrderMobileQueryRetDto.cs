using Newtonsoft.Json;
using System;
using System.Collections.Generic;
namespace LanvoBex.Mobile.Data.Models.SaleOrder
{
    /// <summary>
    /// 移动端销售单查询显示
    /// </summary>
    [JsonObject]
    public class SaleOrderMobileQueryRetDto
    {
        /// <summary>
        /// 送货日期
        /// </summary>
        public DateTime DoBillDate { get; set; }

        /// <summary>
        /// 本日申请总金额
        /// </summary>
        public decimal TotalAmount { get; set; }

        /// <summary>
        /// 订单表头信息
        /// </summary>
        [JsonProperty("SaleOrderMobileHeaderRetDtos")]
        public List<SaleOrderMobileHeaderRetDto> Orders { get; set; }
    }
}
