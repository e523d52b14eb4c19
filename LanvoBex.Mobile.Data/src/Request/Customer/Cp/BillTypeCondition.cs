namespace LanvoBex.Mobile.Data.Request.Customer.Cp;

/// <summary>
/// 单据类型查询条件
/// </summary>
public class BillTypeCondition
    {
        /// <summary>
        /// 单据类型Ids
        /// </summary>
        public long[] BillTypeIds { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsValid { get; set; } = true;
    }
