/*
 * Service for SedoDetailExtEntity rows that names SedoDetailId as its union key through nameof, so
 * a property rename carries over, and returns null from ValidExpress instead of a validity
 * predicate.
 */
using FluentValidation;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class SedoDetailExtService : BaseService<long, SedoDetailExtEntity>
    {
        public SedoDetailExtService(DbContextBase dbContextBase) : base(dbContextBase) { }

        protected override string[] UnionKeyPropertyNames =>
            new string[] { nameof(SedoDetailExtEntity.SedoDetailId) };

        public override System.Func<SedoDetailExtEntity, bool> ValidExpress() => null;
    }
}
