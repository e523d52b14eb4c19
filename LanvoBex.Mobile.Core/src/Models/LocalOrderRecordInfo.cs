/*
 * Holds one order record's user name, number and amount, and keeps a display string of the amount
 * in step with the amount.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Seedwork;


namespace LanvoBex.Mobile.Core.Models
{
    public class LocalOrderRecordInfo
    {
        public string OrderUserName { get; set; }

        public string OrderNumber { get; set; }

        double _orderAmount;
        public double OrderAmount
        {
            get => _orderAmount;
            set
            {
                _orderAmount = value;
                // Setting 12.5 gives "￥12.50" and 0.456 gives "￥0.46". A later direct assignment
                // to OrderAmountStr is kept until the amount is set again.
                OrderAmountStr = "￥" + value.ToString("#0.00");
            }
        }

        public string OrderAmountStr { get; set; }
    }
}
