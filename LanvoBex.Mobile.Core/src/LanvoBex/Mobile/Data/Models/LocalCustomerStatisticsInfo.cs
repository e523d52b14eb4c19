/*
 * Holds a customer's visit count and three money amounts. Each amount has a display string that
 * its setter refreshes, so the number and its text stay in step whenever the setter is used.
 */
using System.Net.Http;

namespace LanvoBex.Mobile.Data.Models
{
    public class LocalCustomerStatisticsInfo
    {
        public int VisitTimes { get; set; }

        private double _lastOrderAmount;
        public double LastOrderAmount
        {
            get
            {
                return _lastOrderAmount;
            }
            set
            {
                _lastOrderAmount = value;
                // "#0.00" keeps two decimals and at least one integer digit, with no grouping, in
                // the current culture: 1234.5 gives "1234.50" and 0.5 gives "0.50".
                LastOrderAmountStr = _lastOrderAmount.ToString("#0.00");
            }
        }
        public string LastOrderAmountStr { get; set; }

        private double _thisMonthOrderAmount;
        public double ThisMonthOrderAmount
        {
            get
            {
                return _thisMonthOrderAmount;
            }
            set
            {
                _thisMonthOrderAmount = value;
                ThisMonthStr = value.ToString("#0.00");
            }
        }
        public string ThisMonthStr { get; set; }

        private double _receivableAmount;
        public double ReceivableAmount
        {
            get
            {
                return _receivableAmount;
            }
            set
            {
                _receivableAmount = value;
                ReceivableAmountStr = value.ToString("#0.00");
            }
        }
        public string ReceivableAmountStr { get; private set; }
    }

}
