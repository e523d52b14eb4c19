/*
 * Groups sale-order rows under one date summary. The constructor passes the summary's date and
 * total, together with the function that loads the group's SaleOrderItemViewModel items from a
 * LoadArg and a CancellationToken, to LoadBillItem.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Data.Models;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.Order.SubViewModels
{
    public class SaleOrderGroupViewModel : LoadBillItem<SaleOrderItemViewModel>
    {
        public DateTime Date { get; set; }

        public decimal TotalAmount { get; set; }

        public SaleOrderGroupViewModel(OrderDateSummaryDto result, Func<LoadArg, CancellationToken, Task<IEnumerable<SaleOrderItemViewModel>>> loadFunc) : base(result.Date, result.TotalAmount, loadFunc)
        {
        }
    }
}
