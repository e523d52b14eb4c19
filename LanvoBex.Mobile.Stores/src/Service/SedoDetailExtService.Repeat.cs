/*
 * Long-keyed base service for SedoDetailExtEntity with SedoDetailId as its union key property. Its
 * ValidExpress override returns null instead of a predicate function.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using System;

namespace LanvoBex.Mobile.Stores.Service
{
    public class SedoDetailExtService : BaseService<long, SedoDetailExtEntity>
    {
        public SedoDetailExtService(DbContextBase dbContextBase) : base(dbContextBase)
        {

        }

        protected override string[] UnionKeyPropertyNames => new []{ nameof(SedoDetailExtEntity.SedoDetailId) };

        public override Func<SedoDetailExtEntity, bool> ValidExpress()
        {
            return null;
        }
    }
}
