/*
 * Stores the merchandising rows of a display standard. Before the base default-property step runs,
 * it serializes the material lists into JSON columns. SaleStandardId is the union key.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using Newtonsoft.Json;
using SQLite;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// SaleStandardMerchandisingService
    /// </summary>
    public partial class SaleStandardMerchandisingService : BaseService<long, SaleStandardMerchandisingEntity>
    {
        /// <summary>
        /// Initialized once, so every read returns the same array instance.
        /// </summary>
        protected override string[] UnionKeyPropertyNames { get; } = { nameof(SaleStandardMerchandisingEntity.SaleStandardId) };

        public SaleStandardMerchandisingService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        /// <summary>
        /// MaterialNameJson and MaterialJson are written from MaterialName and Material, and a null
        /// list serializes as the empty array []. The base call comes after both JSON fields are
        /// set.
        /// </summary>
        public override void SetDefaultProperty(SQLiteConnection connection, SaleStandardMerchandisingEntity entity, bool isFull)
        {
            entity.MaterialNameJson = JsonConvert.SerializeObject(entity.MaterialName ?? new List<string>());
            entity.MaterialJson = JsonConvert.SerializeObject(entity.Material ?? new List<string>());
            base.SetDefaultProperty(connection, entity, isFull);
        }
    }
}
