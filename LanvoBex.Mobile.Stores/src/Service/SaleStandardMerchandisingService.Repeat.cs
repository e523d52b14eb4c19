/*
 * Long-keyed base service for SaleStandardMerchandisingEntity with SaleStandardId as its union key
 * property. SetDefaultProperty stores MaterialName and Material as JSON text before the base
 * defaults run.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using Newtonsoft.Json;
using SQLite;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// 销售标准A1-陈列
    /// </summary>
    public class SaleStandardMerchandisingService: BaseService<long, SaleStandardMerchandisingEntity>
    {
        protected override string[] UnionKeyPropertyNames => new string[] { "SaleStandardId" };

        public SaleStandardMerchandisingService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        public override void SetDefaultProperty(SQLiteConnection connection, SaleStandardMerchandisingEntity entity, bool isFull)
        {
            // A null list is serialized as an empty JSON array [] rather than as null. The JSON
            // fields are set before base.SetDefaultProperty so the base sees them already filled.
            entity.MaterialNameJson = JsonConvert.SerializeObject(entity.MaterialName?? new List<string>());
            entity.MaterialJson = JsonConvert.SerializeObject(entity.Material ?? new List<string>());
            base.SetDefaultProperty(connection,entity, isFull);
        }
    }
}
