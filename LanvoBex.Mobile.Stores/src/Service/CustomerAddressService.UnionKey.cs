/*
 * Sets CustId as the only property in the customer address service's union key, in place of the
 * base class's list of key property names.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Extension;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class CustomerAddressService : BaseService<long, CustomerAddressEntity>, ICustomerAddressService
    {

        protected override string[] UnionKeyPropertyNames
        {
            // Each get builds a new one-element array, so changes a caller makes to it are lost on
            // the next read.
            get
            {
                return new string[] { nameof(CustomerAddressEntity.CustId) };
            }
        }
    }
}
