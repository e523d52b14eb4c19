/*
 * Specializes the generic bill-list group item for virtual orders. It passes the bill date, the
 * amount and a caller-supplied loader to the base class unchanged. The loader takes a LoadArg and
 * a CancellationToken and returns the group's items.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.VirtualOrder
{
    public class VirtualOrderGroupModel : LoadBillItem<VirtualOrderItemModel>
    {
        public VirtualOrderGroupModel(DateTime billDate, decimal amount,
            Func<LoadArg, CancellationToken, Task<IEnumerable<VirtualOrderItemModel>>> loadFunc) : base(billDate, amount, loadFunc)
        {
        }
    }
}
