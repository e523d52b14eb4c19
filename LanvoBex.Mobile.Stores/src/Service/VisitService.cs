using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Request.Visit;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Enums;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface.Visit;
using LanvoBex.Mobile.Stores.ORM;
using Newtonsoft.Json;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// 本地拜访签到、签退
    /// </summary>
    public class VisitService : BaseService<long, VisitEntity>, IVisitService
    {
        private readonly IAppScaffold appScaffold;

        public VisitService(DbContextBase dbContextBase) : base(dbContextBase)
        {
            appScaffold = StoreRoom.Default.AppScaffold;
        }

        /// <summary>
        /// 按签到防重键取已有签到
        /// </summary>
        public async Task<SignInResultDto> GetByKeyAsync(string signInKey)
        {
            if (string.IsNullOrEmpty(signInKey))
            {
                return null;
            }
            var entity = await GetEntityAsync(query => query.Where(r => r.SignInKey == signInKey));
            return entity == null ? null : ToSignInResult(entity, null);
        }

        /// <summary>
        /// 获取当前签到信息：该业务员同类客户最近一次未签退的拜访（签退时间早于签到时间）
        /// </summary>
        public SignInResultDto GetLastSign(SignInDto signInDto, VisitCustTypeEnum custType, SQLiteConnection conn)
        {
            var type = (long)custType;
            var entity = conn.Table<VisitEntity>()
                .Where(r => r.EmpId == signInDto.EmpId && r.CustType == type && r.SignOutTime < r.SignInTime)
                .OrderByDescending(r => r.SignInTime)
                .FirstOrDefault();
            return entity == null ? null : ToSignInResult(entity, null);
        }

        /// <summary>
        /// 签到：新建一条拜访
        /// </summary>
        public SignInResultDto SignIn(SignInDto signInDto, VisitCustTypeEnum custType, SQLiteConnection conn)
        {
            var customer = conn.Find<CustomerEntity>(signInDto.CustId);
            var photos = signInDto.VisitSignInPhotoes?.Count > 0 ? signInDto.VisitSignInPhotoes : signInDto.mobileVisitSignInPhotoCreateOrUpdateDtos;
            var entity = new VisitEntity
            {
                CompanyId = customer?.CompanyId ?? 0,
                DistributorId = customer?.DistributorId ?? 0,
                DistributorContractId = customer?.DistributorContractId ?? 0,
                BranchId = customer?.BranchId ?? 0,
                CustId = signInDto.CustId,
                CustType = (long)custType,
                BussLineId = (long)signInDto.BussLineId,
                CustChannelTypeId = signInDto.CustChannelTypeId,
                EmpId = signInDto.EmpId > 0 ? signInDto.EmpId : appScaffold.EmpId,
                VisitDate = signInDto.VisitDate == default ? signInDto.SignInTime.Date : signInDto.VisitDate,
                SignInTime = signInDto.SignInTime,
                SignInLongitude = (decimal)signInDto.SignInLongitude,
                SignInLatitude = (decimal)signInDto.SignInLatitude,
                SignInLocation = signInDto.SignInLocation,
                SignInAddr = signInDto.SignInAddr,
                SignInRemark = signInDto.SignInRemark,
                SignInPhotoes = photos == null ? null : JsonConvert.SerializeObject(photos),
                SignInKey = signInDto.SignInKey,
                Partner = signInDto.Partner,
            }.EnsureAndGenerateId();
            conn.Create(entity, true);
            return ToSignInResult(entity, customer?.Name);
        }

        /// <summary>
        /// 签退：补全拜访的签退信息
        /// </summary>
        public SignOutResultDto SignOut(SignOutDto signOutDto, SQLiteConnection conn)
        {
            VisitEntity entity = signOutDto.MobileVisitSignInId > 0 ? conn.Find<VisitEntity>(signOutDto.MobileVisitSignInId) : null;
            if (entity == null)
            {
                var empId = signOutDto.EmpId > 0 ? signOutDto.EmpId : appScaffold.EmpId;
                entity = conn.Table<VisitEntity>()
                    .Where(r => r.CustId == signOutDto.CustId && r.EmpId == empId && r.SignOutTime < r.SignInTime)
                    .OrderByDescending(r => r.SignInTime)
                    .FirstOrDefault();
            }
            if (entity == null)
            {
                throw new CaltaRo1Exception("未找到签到记录");
            }
            var photos = signOutDto.VisitSignInPhotoes?.Count > 0 ? signOutDto.VisitSignInPhotoes : signOutDto.mobileVisitSignInPhotoCreateOrUpdateDtos;
            entity.SignOutTime = signOutDto.SignOutTime;
            entity.SignOutLongitude = (decimal)signOutDto.SignOutLongitude;
            entity.SignOutLatitude = (decimal)signOutDto.SignOutLatitude;
            entity.SignOutLocation = signOutDto.SignOutLocation;
            entity.SignOutAddr = signOutDto.SignOutAddr;
            entity.SignOutRemark = signOutDto.SignOutRemark;
            entity.NextVisitInform = signOutDto.NextVisitInform;
            entity.SignOutPhotoes = photos == null ? null : JsonConvert.SerializeObject(photos);
            entity.SetLocalUpdateState();
            conn.Update(entity, false);

            var customer = conn.Find<CustomerEntity>(entity.CustId);
            return new SignOutResultDto
            {
                Id = entity.Id,
                CustId = entity.CustId,
                CustName = customer?.Name,
                EmpId = entity.EmpId,
                EmpName = appScaffold.EmpName,
                VisitDate = entity.VisitDate,
                SignOutTime = entity.SignOutTime,
                SignOutLongitude = (double)entity.SignOutLongitude,
                SignOutLatitude = (double)entity.SignOutLatitude,
                SignOutLocation = entity.SignOutLocation,
                SignOutAddr = entity.SignOutAddr,
                IsAutoSignOut = signOutDto.IsAutoSignOut,
                IsValid = entity.IsValid,
                CreateTime = entity.CreateTime,
                ModifyTime = entity.ModifyTime,
                SignInKey = entity.SignInKey,
                Partner = entity.Partner,
            };
        }

        /// <summary>
        /// 获取最后一次拜访信息
        /// </summary>
        public async Task<SignInQueryRetDto> GetLastVisitInfoAsync(MobileVisitSignInQueryDto condition)
        {
            var entity = await GetEntityAsync(query =>
            {
                query = query.WhereIf(condition.EmpIds?.Count > 0, r => condition.EmpIds.Contains(r.EmpId));
                query = query.WhereIf(condition.CustIds?.Count > 0, r => condition.CustIds.Contains(r.CustId));
                query = query.WhereIf(condition.BussLineId.HasValue, r => r.BussLineId == condition.BussLineId.Value);
                query = query.WhereIf(condition.SignInTimeBegin.HasValue, r => r.SignInTime >= condition.SignInTimeBegin.Value);
                query = query.WhereIf(condition.SignInTimeTo.HasValue, r => r.SignInTime <= condition.SignInTimeTo.Value);
                query = query.WhereIf(condition.SignOutTimeBegin.HasValue, r => r.SignOutTime >= condition.SignOutTimeBegin.Value);
                query = query.WhereIf(condition.SignOutTimeTo.HasValue, r => r.SignOutTime <= condition.SignOutTimeTo.Value);
                query = query.WhereIf(condition.IsQueryNotSignOut, r => r.SignOutTime < r.SignInTime);
                return query.OrderByDescending(r => r.SignInTime);
            });
            if (entity == null)
            {
                return null;
            }
            return ToSignInQueryRet(entity);
        }

        /// <summary>
        /// 按条件查询本地拜访的日期（去重、升序）；flags 含 OnlyMyVisit 且未指定业务员时只查当前业务员
        /// </summary>
        public async Task<List<DateTime>> GetVisitDateAsync(SignInRecordsQueryCondition condition, List<long> flags)
        {
            var entities = await GetEntitiesAsync(query => QuerySignIn(query, condition, flags));
            return entities.Select(r => r.VisitDate.Date).Distinct().OrderBy(r => r).ToList();
        }

        /// <summary>
        /// 按条件查询本地签到记录（签到时间倒序）；flags 含 OnlyMyVisit 且未指定业务员时只查当前业务员
        /// </summary>
        public async Task<List<SignInQueryRetDto>> SearchSignInAsync(SignInRecordsQueryCondition condition, List<long> flags)
        {
            var entities = await GetEntitiesAsync(query => QuerySignIn(query, condition, flags).OrderByDescending(r => r.SignInTime));
            return entities.Select(ToSignInQueryRet).ToList();
        }

        private AsyncTableQuery<VisitEntity> QuerySignIn(AsyncTableQuery<VisitEntity> query, SignInRecordsQueryCondition condition, List<long> flags)
        {
            var empIds = condition.EmpIds?.Count > 0 ? condition.EmpIds
                : flags?.Contains((long)OnlyMyVisitEnum.OnlyMyVisit) == true ? new List<long> { appScaffold.EmpId } : null;
            query = query.WhereIf(empIds != null, r => empIds.Contains(r.EmpId));
            query = query.WhereIf(condition.CustIds?.Count > 0, r => condition.CustIds.Contains(r.CustId));
            query = query.WhereIf(condition.SignInTimeBegin.HasValue, r => r.SignInTime >= condition.SignInTimeBegin.Value);
            query = query.WhereIf(condition.SignInTimeTo.HasValue, r => r.SignInTime <= condition.SignInTimeTo.Value);
            query = query.WhereIf(condition.SignOutTimeBegin.HasValue, r => r.SignOutTime >= condition.SignOutTimeBegin.Value);
            query = query.WhereIf(condition.SignOutTimeTo.HasValue, r => r.SignOutTime <= condition.SignOutTimeTo.Value);
            return query;
        }

        private static SignInQueryRetDto ToSignInQueryRet(VisitEntity entity)
        {
            var signedOut = entity.SignOutTime >= entity.SignInTime;
            return new SignInQueryRetDto
            {
                Id = entity.Id,
                CustId = entity.CustId,
                EmpId = entity.EmpId,
                VisitDate = entity.VisitDate,
                SignInTime = entity.SignInTime,
                SignInLatitude = (double)entity.SignInLatitude,
                SignInLongitude = (double)entity.SignInLongitude,
                SignInRemark = entity.SignInRemark,
                Remark = entity.SignInRemark,
                MoveVisitSignInPhotoes = entity.SignInPhotoes == null ? null : JsonConvert.DeserializeObject<List<SignInPhotoDto>>(entity.SignInPhotoes)
                    .Select(p => { p.PhotoPathUrl ??= p.PhotoPath; return p; }).ToList(),
                SignInLocation = entity.SignInLocation,
                SignInAddr = entity.SignInAddr,
                SignOutTime = signedOut ? entity.SignOutTime : (DateTime?)null,
                SignOutLatitude = (double)entity.SignOutLatitude,
                SignOutLongitude = (double)entity.SignOutLongitude,
                SignOutRemark = entity.SignOutRemark,
                SignOutLocation = entity.SignOutLocation,
                SignOutAddr = entity.SignOutAddr,
                NextVisitInform = entity.NextVisitInform,
                SignInKey = entity.SignInKey,
                Partner = entity.Partner,
                IsValid = entity.IsValid,
                CreateTime = entity.CreateTime,
                ModifyTime = entity.ModifyTime,
            };
        }

        private SignInResultDto ToSignInResult(VisitEntity entity, string custName)
        {
            var signedOut = entity.SignOutTime >= entity.SignInTime;
            return new SignInResultDto
            {
                Id = entity.Id,
                CustId = entity.CustId,
                CustName = custName,
                EmpId = entity.EmpId,
                EmpName = appScaffold.EmpName,
                VisitDate = entity.VisitDate,
                SignInTime = entity.SignInTime,
                SignInLongitude = (double)entity.SignInLongitude,
                SignInLatitude = (double)entity.SignInLatitude,
                SignInLocation = entity.SignInLocation,
                SignInAddr = entity.SignInAddr,
                Remark = entity.SignInRemark,
                SignOutTime = signedOut ? entity.SignOutTime : (DateTime?)null,
                SignOutLongitude = (double)entity.SignOutLongitude,
                SignOutLatitude = (double)entity.SignOutLatitude,
                SignOutLocation = entity.SignOutLocation,
                SignOutAddr = entity.SignOutAddr,
                IsValid = entity.IsValid,
                CreateTime = entity.CreateTime,
                ModifyTime = entity.ModifyTime,
                SignInKey = entity.SignInKey,
                Partner = entity.Partner,
            };
        }
    }
}
