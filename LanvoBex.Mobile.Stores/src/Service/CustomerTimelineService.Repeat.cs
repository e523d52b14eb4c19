/*
 * Records and reads a customer's activity timeline. The two create methods build the same entity
 * from a CustomerTimelineCreateDto, filling belong type and user name from the app scaffold and
 * falling back to its employee when the DTO gives none. The async one saves through the base
 * service, the other through a connection the caller supplies. SearchAsync filters rows by
 * customer and action date, maps them to item DTOs and groups them into one entry per calendar
 * day.
 */
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Data.Request.Visit;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    public class CustomerTimelineService : BaseService<long, CustomerTimelineEntity>, ICustomerTimelineService
    {
        private readonly IAppScaffold appScaffold;

        public CustomerTimelineService(DbContextBase dbContextBase) : base(dbContextBase)
        {
            // The scaffold reference is taken once from StoreRoom.Default at construction; its
            // employee, user and belong-type values are then read on every create.
            appScaffold = StoreRoom.Default.AppScaffold;
        }

        /// <summary>
        /// 创建客户时间线
        /// </summary>
        /// <param name="createDto"></param>
        /// <returns></returns>
        public async Task CreateTimelineAsync(CustomerTimelineCreateDto createDto)
        {
            // One timestamp feeds both CreateTime and ModifyTime, so a new row has them equal. An
            // EmployeeId of zero or below, or a blank or whitespace EmployeeName, is replaced by
            // the scaffold's current employee.
            var now = DateTime.Now;
            await CreateAsync(new CustomerTimelineEntity
            {
                ActionName = createDto.ActionName,
                ActionTime = createDto.ActionTime,
                ActionTitle = createDto.ActionTitle,
                BelongType = appScaffold.BelongType,
                BillNo = createDto.BillNo,
                CreateTime = now,
                CustId = createDto.CustId,
                EmployeeId = createDto.EmployeeId > 0 ? createDto.EmployeeId : appScaffold.EmpId,
                EmployeeName = !string.IsNullOrWhiteSpace(createDto.EmployeeName) ? createDto.EmployeeName : appScaffold.EmpName,
                IsValid = true,
                ModifyTime = now,
                Status = createDto.Status,
                UserName = appScaffold.UserName,
            });
        }

        /// <summary>
        /// Synchronous variant for use inside a caller's transaction.
        /// </summary>
        public void CreateTimeline(SQLiteConnection connection, CustomerTimelineCreateDto createDto)
        {
            var now = DateTime.Now;
            var entity = new CustomerTimelineEntity
            {
                ActionName = createDto.ActionName,
                ActionTime = createDto.ActionTime,
                ActionTitle = createDto.ActionTitle,
                BelongType = appScaffold.BelongType,
                BillNo = createDto.BillNo,
                CreateTime = now,
                CustId = createDto.CustId,
                EmployeeId = createDto.EmployeeId > 0 ? createDto.EmployeeId : appScaffold.EmpId,
                EmployeeName = !string.IsNullOrWhiteSpace(createDto.EmployeeName) ? createDto.EmployeeName : appScaffold.EmpName,
                IsValid = true,
                ModifyTime = now,
                Status = createDto.Status,
                UserName = appScaffold.UserName,
            };
            // Saving through the passed connection rather than CreateAsync makes the insert part
            // of whatever that connection is doing, so it commits or rolls back with it.
            connection.Create(entity);
        }

        /// <summary>
        /// 查询时间线
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public async Task<List<TimeLineRetDto>> SearchAsync(TimeLineCondition condition)
        {
            #region 查询时间线
            // The caller's condition is changed in place: a null CustIds becomes an empty list,
            // and StdCustId, when positive, is appended to it, so both sources narrow the same
            // customer filter.
            condition.CustIds ??= new List<long>();
            if (condition.StdCustId > 0) condition.CustIds.Add(condition.StdCustId);

            // 查询时间线
            var timelines = (await GetEntitiesAsync(query =>
            {
                // With no EndDate the value stays DateTime.MinValue but is never used, since the
                // end filter is skipped. Example: an EndDate at 15:30 on some day becomes midnight
                // of the following day, so every action on the end day, even at 23:59, passes the
                // less-than test.
                var endDateValue = condition.EndDate.HasValue ? condition.EndDate.Value.AddDays(1).Date : DateTime.MinValue; // 截至时间不包含当天，所以添加1天
                // An empty customer list adds no customer filter, so the search spans all
                // customers; BeginDate is inclusive and compared with the full timestamp, not only
                // the date.
                query = query.WhereIf(condition.CustIds.Count > 0, x => condition.CustIds.Contains(x.CustId)) // 客户Id查询
                .WhereIf(condition.BeginDate.HasValue, x => x.ActionTime >= condition.BeginDate.Value)
                .WhereIf(condition.EndDate.HasValue, x => x.ActionTime < endDateValue);
                return query;
            })).Select(item => new TimeLineItemDto
            {
                ActionName = item.ActionName,
                ActionTime = item.ActionTime,
                ActiveState = (Data.Enums.CpActiveStatus)item.Status,
                BelongType = item.BelongType,
                BillNumber = item.BillNo,
                UserName = item.UserName,
                EmployeeId = item.EmployeeId,
                EmployeeName = item.EmployeeName,
                ActionTitle = item.ActionTitle,
            }).ToList();

            // 按天分组

            List<TimeLineRetDto> timelineRetDtos = new List<TimeLineRetDto>();

            #endregion

            // Days are sorted ascending and de-duplicated, while items within each day are ordered
            // newest first, so the result runs from the oldest day to the newest with the latest
            // action at the top of each day.
            var dates = timelines.Select(x => x.ActionTime.Value.Date).OrderBy(x => x).Distinct();
            foreach (var date in dates)
            {
                timelineRetDtos.Add(new TimeLineRetDto
                {
                    Date = date,
                    Items = timelines
                        .Where(x => x.ActionTime.HasValue && x.ActionTime.Value.Date == date)
                        .OrderByDescending(x => x.ActionTime)
                        .ToList()
                });
            }

            // The list is already complete; wrapping it in a finished task and awaiting it just
            // hands it back.
            return await Task.FromResult(timelineRetDtos);
        }
    }
}
