/*
 * Sale order status log service that adds nothing to the base service except naming BillId as its
 * union key property, given to the base as a one-element string array.
 */
using FluentValidation;
using FluentValidation.Results;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class SaleOrderStatusLogService : BaseService<long, SaleOrderStatusLogEntity>, ISaleOrderStatusLogService
    {
        protected override string[] UnionKeyPropertyNames { get; } = new string[] { "BillId" };

        public SaleOrderStatusLogService(DbContextBase dbContextBase) : base(dbContextBase) { }
    }
}
