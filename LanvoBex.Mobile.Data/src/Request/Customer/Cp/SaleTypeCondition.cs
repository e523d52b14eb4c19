/*
 * Looks up sale types by LovTypeCode; IsValid is a plain bool and is false unless set.
 */
namespace LanvoBex.Mobile.Data.Request.Customer.Cp
{
    public class SaleTypeCondition
    {
        /// <summary>
        /// 类型代码
        /// </summary>
        public string LovTypeCode { get; set; }

        public bool IsValid { get; set; }
    }
}
