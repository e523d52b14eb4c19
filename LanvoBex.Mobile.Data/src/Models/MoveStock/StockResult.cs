using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.MoveStock
{
    /// <summary>
    /// Json.NET writes each GrossProfits pair as Item1 (product ID) and Item2 (margin), because
    /// tuple element names do not exist at run time. Code is null unless a special status applies.
    /// </summary>
    public class StockResult
    {
        /// <summary>
        /// 提示信息
        /// </summary>
        public string WarningMsg { get; set; }
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsSuccess { get; set; }
        /// <summary>
        /// 特殊状态编码，目前给客户超额使用
        /// </summary>
        public int? Code { get; set; }

        /// <summary>
        /// 跳过次数校验的单号
        /// </summary>
        public List<string> ExcBillNos { get; set; }

        /// <summary>
        /// 预计毛利率，用于负毛利拦截，（产品ID，毛利率）
        /// </summary>
        public List<ValueTuple<long, decimal>> GrossProfits { get; set; }

    }
}
