/*
 * Records customer timeline entries and reads them back grouped by day. Both create paths build
 * the same entity from a create DTO. Belong type and user name always come from the app scaffold,
 * and employee id and name come from it whenever the DTO leaves them out. One path saves through
 * the base service and the other inserts on a SQLite connection the caller passes in. The search
 * filters by customer ids and an inclusive date range, maps rows to item DTOs and buckets them per
 * calendar date.
 */
using LanvoBex.Mobile.Data.Enums;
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
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// 客户时间线服务
    /// </summary>
    public partial class CustomerTimelineService : BaseService<long, CustomerTimelineEntity>, ICustomerTimelineService
    {
        /// <summary>
        /// Read once in the constructor from StoreRoom.Default; it supplies the belong type,
        /// employee and user name stamped on each created entry.
        /// </summary>
        private readonly IAppScaffold appScaffold;

        /// <summary>
        /// 客户时间线服务
        /// </summary>
        /// <param name="dbContextBase"></param>
        public CustomerTimelineService(DbContextBase dbContextBase) : base(dbContextBase)
        {
            appScaffold = StoreRoom.Default.AppScaffold;
        }

        /// <summary>
        /// 创建时间线
        /// </summary>
        /// <param name="createDto"></param>
        public async Task CreateTimelineAsync(CustomerTimelineCreateDto createDto)
        {
            // One timestamp is used for both CreateTime and ModifyTime, so a new row starts with
            // equal values.
            var now = DateTime.Now;
            // An EmployeeId of zero or less falls back to appScaffold.EmpId. An EmployeeName that
            // is null, empty or whitespace falls back to appScaffold.EmpName. For example, a DTO
            // with EmployeeId 0 and name "  " is saved under the current scaffold employee.
            var customerTimelineEntity = new CustomerTimelineEntity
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
                UserName = appScaffold.UserName
            };
            await CreateAsync(customerTimelineEntity);
        }

        /// <summary>
        /// 创建时间线
        /// </summary>
        public void CreateTimeline(SQLiteConnection connection, CustomerTimelineCreateDto createDto)
        {
            var now = DateTime.Now;
            // Same mapping as CreateTimelineAsync; a change to one initializer must be copied to
            // the other.
            var customerTimelineEntity = new CustomerTimelineEntity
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
                UserName = appScaffold.UserName
            };
            // Inserts on the caller's connection rather than through the base service's own
            // context.
            connection.Create(customerTimelineEntity, true);
        }

        /// <summary>
        /// 检索时间线
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public async Task<List<TimeLineRetDto>> SearchAsync(TimeLineCondition condition)
        {
            // This changes the caller's condition object: a null list is replaced, and StdCustId
            // is appended to it on each call.
            condition.CustIds ??= new List<long>();
            if (condition.StdCustId > 0)
            {
                condition.CustIds.Add(condition.StdCustId);
            }
            var entities = await GetEntitiesAsync(query =>
            {
                // The end date becomes exclusive midnight of the following day, so an EndDate at
                // any time on day D still keeps every action on D. MinValue is never used, because
                // the end filter is skipped when EndDate is absent.
                var endDateValue = condition.EndDate.HasValue ? condition.EndDate.Value.AddDays(1).Date : DateTime.MinValue;

                // Each WhereIf applies only when its test holds. With no ids and no dates, every
                // row is returned. BeginDate is compared with its time of day intact.
                return query
                    .WhereIf(condition.CustIds.Count > 0,
                        x => condition.CustIds.Contains(x.CustId))
                    .WhereIf(condition.BeginDate.HasValue,
                        x => x.ActionTime >= condition.BeginDate.Value)
                    .WhereIf(condition.EndDate.HasValue,
                        x => x.ActionTime < endDateValue);
            });
            // The stored Status is cast to CpActiveStatus, and BelongType is widened to long.
            var allItems = entities.Select(item => new TimeLineItemDto
            {
                ActionName = item.ActionName,
                ActionTime = item.ActionTime,
                ActiveState = (CpActiveStatus)item.Status,
                BelongType = (long)item.BelongType,
                BillNumber = item.BillNo,
                UserName = item.UserName,
                EmployeeId = item.EmployeeId,
                EmployeeName = item.EmployeeName,
                ActionTitle = item.ActionTitle,
            }).ToList();
            var results = new List<TimeLineRetDto>();
            // Gives the distinct calendar days in ascending order; each becomes one result entry.
            var allDate = allItems.Select(x => x.ActionTime.Value.Date).OrderBy(x => x).Distinct();
            foreach (var date in allDate)
            {
                // Within a day, items are ordered newest first, while the days themselves run
                // oldest first.
                results.Add(new TimeLineRetDto()
                {
                    Date = date,
                    Items = allItems
                    .Where(x => x.ActionTime.HasValue && x.ActionTime.Value.Date == date)
                    .OrderByDescending(x => x.ActionTime).ToList()
                });
            }
            // The list is empty when no entry matches.
            return results;
        }
    }
}
