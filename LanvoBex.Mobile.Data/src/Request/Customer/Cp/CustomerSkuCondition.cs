namespace LanvoBex.Mobile.Data.Request.Customer.Cp;

/// <summary>
/// 客户SKU条件
/// </summary>
public class CustomerSkuCondition
    {
        /// <summary>
        /// 主数据Id
        /// </summary>
        public long Id { get; set; }
    }
