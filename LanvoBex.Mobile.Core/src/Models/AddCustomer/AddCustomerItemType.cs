/*
 * Row kinds in the add-customer form, from inputs and selectors to remark and consumption-subject
 * rows.
 */
namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public enum AddCustomerItemType
    {
        Input,
        Select,
        Divider,
        Check,
        Remark,
        InputEditor,
        /// <summary>
        /// 消费主体
        /// </summary>
        ConsumptionSuject,
    }
}
