/*
 * Pairs a customer attribute code with that customer's value, kept as a string.
 */
namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// 客户属性查询结果
    /// </summary>
    public class CustomerAttributeRetDto
    {
        public string Code { get; set; }
        public string CustValue { get; set; }

    }
}
