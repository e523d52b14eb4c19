/*
 * Reads one bill's status log rows and splits them into two views: rows whose Action equals the
 * print marker form the print log, and all other rows form the status history. Each of the three
 * methods runs its own query by bill id, sorted newest first by CreateTime, then maps the entities
 * into its own result type. Nothing is kept between calls.
 */
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class SedoOrderStatusLogService : BaseService<long, SedoOrderStatusLogEntity>, ISedoStatusLogService
    {
        /// <summary>
        /// A new single-item array naming BillId is built each time the base class reads this
        /// property.
        /// </summary>
        protected override string[] UnionKeyPropertyNames => new string[] { nameof(SedoOrderStatusLogEntity.BillId) };

        /// <summary>
        /// The one Action value that marks a print entry. The history queries exclude it and the
        /// print query matches it exactly, so together they cover every row of the bill once.
        /// </summary>
        private readonly string PrintAction = "打印";

        public SedoOrderStatusLogService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
        /// <summary>
        /// 获取订单状态变更日志列表
        /// </summary>
        public async Task<List<SedoDetailResult.StatusChangeRecord>> GetStatusChangeRecordListAsync(long sedoId)
        {
            // Ordering is applied in the query, so the Select below keeps the newest-first order.
            var entities = await Repository.GetEntitiesAsync(query => 
                query.Where(x => x.BillId == sedoId && x.Action != PrintAction)
                .OrderByDescending(o => o.CreateTime));
            
            // Maps Action to OptionName and StatusIdName to StatusText for the detail view.
            return entities.Select(x => new SedoDetailResult.StatusChangeRecord
            {
                ChangeBy = x.CreateUserName,
                ChangeTime = x.CreateTime,
                Id = x.Id,
                OptionName = x.Action,
                StatusText = x.StatusIdName
            }).ToList();
        }

        /// <summary>
        /// Uses the same filter and order as GetStatusChangeRecordListAsync, but returns the full
        /// log fields instead.
        /// </summary>
        public async Task<List<SeDoStatusLogDto>> GetSeDoStatusLogDtoListAsync(long sedoId)
        {
            var entities = await Repository.GetEntitiesAsync(query =>
                query.Where(x => x.BillId == sedoId && x.Action != PrintAction)
                .OrderByDescending(o => o.CreateTime));
            return entities.Select(x => new SeDoStatusLogDto
            {
                Action = x.Action,
                BillId = x.BillId,
                BillNo = x.BillNo,
                CompanyId = x.CompanyId,
                CreateTime = x.CreateTime,
                CreateUserId = x.CreateUserId,
                CreateUserName = x.CreateUserName,
                Remark = x.Remark,
                StatusId = (long)x.StatusId,
                StatusIdName = x.StatusIdName
            }).ToList();
        }

        /// <summary>
        /// Print entries carry no status or Action in the result, because every row here has the
        /// same Action.
        /// </summary>
        public async Task<List<SeDoPrintLogDto>> GetSeDoPrintLogDtoListAsync(long sedoId)
        {
            var entities = await Repository.GetEntitiesAsync(query =>
                query.Where(x => x.BillId == sedoId && x.Action == PrintAction)
                .OrderByDescending(o => o.CreateTime));
            return entities.Select(x => new SeDoPrintLogDto
            {
                BillId = x.BillId,
                BillNo = x.BillNo,
                CompanyId = x.CompanyId,
                CreateTime = x.CreateTime,
                CreateUserId = x.CreateUserId,
                CreateUserName = x.CreateUserName,
                Remark = x.Remark
            }).ToList();
        }
    }
}
