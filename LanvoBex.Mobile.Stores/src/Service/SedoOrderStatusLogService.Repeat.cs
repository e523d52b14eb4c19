/*
 * Reads the status-log rows of one order (matched by BillId) from the repository and returns them
 * in three shapes: detail-page change records, full operation-log DTOs and print-log DTOs. All
 * three methods sort newest first by CreateTime and fully load their results into lists. The two
 * non-print queries drop rows whose Action equals PrintAction, and the print query keeps only
 * those rows.
 */
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// 商品订单状态日志服务
    /// </summary>
    public class SedoOrderStatusLogService : BaseService<long, SedoOrderStatusLogEntity>, ISedoStatusLogService
    {
        /// <summary>
        /// BillId is passed to the base service as its key property name, though the queries below
        /// show that one BillId can match many log rows.
        /// </summary>
        protected override string[] UnionKeyPropertyNames { get; } = new string[] { nameof(SedoOrderStatusLogEntity.BillId) };

        /// <summary>
        /// Print entries are recognised by exact string equality with this Action value, so any
        /// other spelling lands in the non-print lists.
        /// </summary>
        private readonly string PrintAction = "打印";

        public SedoOrderStatusLogService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        /// <summary>
        /// 获取详情订单「动态」数据（不含打印动态） - 由于是商品详情里面的 不需要用分页 故调用者 可自行 Take 获取前20条动态数据
        /// </summary>
        /// <returns></returns>
        public async Task<List<SedoDetailResult.StatusChangeRecord>> GetStatusChangeRecordListAsync(long sedoId)
        {
            // The filter and sort run inside the repository query, so rows logged at 10:00 and
            // 09:00 come back as 10:00, then 09:00.
            var logEntities = await Repository.GetEntitiesAsync(query =>
            {
                return query.Where(x => x.BillId == sedoId && x.Action != PrintAction)
                      .OrderByDescending(o => o.CreateTime); 
            }); 
            // 适配页面 操作记录 
            return logEntities.Select(x => new SedoDetailResult.StatusChangeRecord()
            {
                ChangeBy = x.CreateUserName,
                ChangeTime = x.CreateTime,
                Id = x.Id,
                OptionName = x.Action,
                StatusText = x.StatusIdName,
            }).ToList();
        }

        /// <summary>
        /// 获取订单操作日志
        /// </summary>
        /// <param name="sedoId"></param>
        /// <returns></returns>
        public async Task<List<SeDoStatusLogDto>> GetSeDoStatusLogDtoListAsync(long sedoId)
        {
            // This uses the same filter and order as GetStatusChangeRecordListAsync, so both lists
            // hold the same rows in the same sequence.
            var logEntities = await Repository.GetEntitiesAsync(query =>
            {
                return query.Where(x => x.BillId == sedoId && x.Action != PrintAction)
                      .OrderByDescending(o => o.CreateTime);
            });
            // Unlike the change-record mapping, this keeps the raw StatusId, the Remark and the
            // creator's id, but drops the row Id.
            return logEntities.Select(x => new SeDoStatusLogDto()
            {
                Action = x.Action,
                BillId = x.BillId,
                BillNo = x.BillNo,
                CompanyId = x.CompanyId,
                CreateTime = x.CreateTime,
                CreateUserId = x.CreateUserId,
                CreateUserName = x.CreateUserName,
                Remark = x.Remark,
                StatusId = x.StatusId,
                StatusIdName = x.StatusIdName,
            }).ToList();
        }

        /// <summary>
        /// 获取订单打印日志
        /// </summary>
        /// <param name="sedoId"></param>
        /// <returns></returns>
        public async Task<List<SeDoPrintLogDto>> GetSeDoPrintLogDtoListAsync(long sedoId)
        {
            var logEntities = await Repository.GetEntitiesAsync(query =>
            {
                // This is the opposite Action test of the two queries above.
                return query.Where(x => x.BillId == sedoId && x.Action == PrintAction)
                      .OrderByDescending(o => o.CreateTime);
            });
            // Action and status fields are left out because every row here has the print action.
            return logEntities.Select(x => new SeDoPrintLogDto()
            {
                BillId = x.BillId,
                BillNo = x.BillNo,
                CompanyId = x.CompanyId,
                CreateTime = x.CreateTime,
                CreateUserId = x.CreateUserId,
                CreateUserName = x.CreateUserName,
                Remark = x.Remark,
            }).ToList();
        }

    }
}
