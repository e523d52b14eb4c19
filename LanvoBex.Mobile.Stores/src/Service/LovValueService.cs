using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// 枚举服务
    /// </summary>
    public class LovValueService : BaseService<long, LovValueEntity>
    {
        public LovValueService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }
        /// <summary>
        /// 根据LovTypeCode 获取数据字典
        /// </summary>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        public async Task<LovValueEntity> GetAsync(string typeCode, string valueCode)
        {
            // Only valid entries match, and both the type code and value code must be equal.
            Expression<Func<LovValueEntity, bool>> predicate = t =>
            t.LovTypeCode == typeCode && t.Code == valueCode && t.IsValid;
            // Yields whatever the repository returns when no row matches.
            var t_data = await Repository.GetEntityAsync(query => query.Where(predicate));
            return t_data;
        }

        /// <summary>
        /// 根据LovTypeCode 获取词典
        /// </summary>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        public async Task<Dictionary<string, string>> GetDictionaryAsync(string typeCode)
        {
            // Unlike GetAsync, invalid entries are included here.
            Expression<Func<LovValueEntity, bool>> predicate = t =>
            t.LovTypeCode == typeCode;
            var t_data = await Repository.GetEntitiesAsync(query => query.Where(predicate));
            // Two entries with the same Code under one type make ToDictionary throw.
            return t_data.ToDictionary(t => t.Code, t => t.Name);
        }
    }
}
