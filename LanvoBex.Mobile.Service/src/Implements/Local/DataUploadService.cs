/*
 * Collects local records that are still waiting to be uploaded and exposes each step of the upload
 * workflow. QueryAllBeUploadDataAsync runs seven SQL queries inside one database transaction. Each
 * query reads one table's rows whose State is Added or Modified and turns them into UploadInfoDto
 * rows with a title, type, time and edit/delete flags; the merged list is then sorted newest
 * first. QueryAllBeUploadCountAsync adds up per-table pending counts in the same way. Most other
 * public members pass straight through to the shared DataUploadAppService. The virtual Upload*
 * methods only return completed tasks, so a subclass can override them and use the protected read
 * and write-back helpers.
 */
using EzPinyin;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.DataSync;
using LanvoBex.Mobile.Data.Models.Questionnaire;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Models.SaleStandards;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Request.Activities;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.AppService;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Implements.Local
{
    /// <summary>
    /// Base implementation of IDataUploadService. Its upload methods are virtual and its result
    /// helpers are protected, so a derived class can replace the upload steps while reusing the
    /// queries and write-backs defined here.
    /// </summary>
    public class DataUploadService : IDataUploadService
    {
        /// <summary>
        /// The single app service that every pass-through method and protected helper delegates to.
        /// It is set once in the constructor and never reassigned.
        /// </summary>
        private readonly DataUploadAppService _dataUploadAppService;
        /// <summary>
        /// The data types the user may delete before upload. Each listing helper uses it to set
        /// CanDelete, and DeleteAsync checks it before deleting. No customer type, the two update
        /// types for orders and bills, or either visit type is in it, so those rows always show
        /// CanDelete false.
        /// </summary>
        private readonly List<DataType> canDeleteTypes = new List<DataType>()
        {
            DataType.Activity, DataType.SaleOrderAdd,DataType.SedoOrderAdd,DataType.Questionnaire,DataType.SaleStandard
        };
        public DataUploadService()
        {
            // Resolved once from the StoreRoom.Default service container when the service is
            // constructed, not passed in by the caller.
            _dataUploadAppService = StoreRoom.Default.GetService<DataUploadAppService>();
        }

        public async Task<List<UploadInfoDto>> QueryAllBeUploadDataAsync(CancellationToken cancellationToken = default)
        {
            // Filled from inside the transaction callback. Every helper reads through the same
            // connection, so all seven reads run in one transaction.
            var list = new List<UploadInfoDto>();
            // The callback runs the helpers in a fixed order on conn. That order only matters for
            // rows with equal times, because the list is sorted afterwards.
            await StoreRoom.Default.DbContext.RunInTransactionAsync(conn =>
            {
                list.AddRange(UnuploadCustomer(conn));
                list.AddRange(UnuploadSale(conn));
                list.AddRange(UnuploadSedo(conn));
                list.AddRange(UnuploadActivityCheck(conn));
                list.AddRange(UnuploadSignIn(conn));
                list.AddRange(UnuploadSaleStandard(conn));
                list.AddRange(UnuploadQuestionnaire(conn));
            });
            // Sorts newest first. A null CreateTime sorts as DateTime.MinValue, so such rows go to
            // the end. LINQ ordering is stable, so rows with equal times keep the helper order
            // used above.
            return list.OrderByDescending(item => item.CreateTime ?? DateTime.MinValue).ToList();
        }
        /// <summary>
        /// 客户
        /// </summary>
        /// <param name="conn"></param>
        /// <returns></returns>
        private List<UploadInfoDto> UnuploadCustomer(SQLite.SQLiteConnection conn)
        {
            // Aliases rename columns to DataUploadResult property names (CustomerName,
            // BusinessLineId, Error) so that QueryResult can map them by name. Id, Type and Code
            // map under their own column names.
            var columns = new List<string>
            {
                "Id",
                "Type",
                "Code",
                $"{nameof(CustomerEntity.Name)} as CustomerName",
                $"{nameof(CustomerEntity.BussLineId)} as BusinessLineId",
                $"{nameof(CustomerEntity.CreateTime)}",
                $"{nameof(CustomerEntity.ModifyTime)}",
                $"{nameof(CustomerEntity.State)}",
                $"{nameof(CustomerEntity.ErrorMsg)} as Error"
            };
            // One '?' placeholder is generated for each entry here, so adding another state widens
            // the IN list without editing the SQL text.
            var parameters = new List<object>
            {
                EntityState.Added,
                EntityState.Modified
            };
            // With the two states above, the filter becomes "State in (?,?)" and binds Added and
            // Modified in that order. The table name comes from TableName, so it follows the
            // entity mapping.
            var sql = $"select {string.Join(",", columns)} from {conn.TableName<CustomerEntity, long>()} where {nameof(CustomerEntity.State)} in ({string.Join(",", parameters.Select(r => "?"))})";

            // Each row is mapped into DataUploadResult, and the Select below turns it into a
            // display row.
            var results = conn.QueryResult<DataUploadResult>(sql, parameters);
            return results.Select(item =>
            {
                // dataType starts at 0 and title starts empty. A customer whose business line is
                // neither Fb nor Cp keeps DataType 0 and gets a title that is only the action
                // word, for example 创建.
                string title = "", data = ""; DataType dataType = 0;
                // Only Added rows count as new; every other listed state (here Modified) is
                // shown as a change.
                if (item.State == EntityState.Added)
                {
                    // The action word for new rows is 创建, which is placed in front of the customer
                    // kind.
                    data = "创建";
                    // The business line is compared as a long against the enum value cast to long.
                    if (item.BusinessLineId == (long)BusinessLineEnum.Fb)
                    {
                        title = "餐饮客户";
                        dataType = DataType.FbCustomerAdd;
                    }
                    else if (item.BusinessLineId == (long)BusinessLineEnum.Cp)
                    {
                        title = "消费品客户";
                        dataType = DataType.CpCustomerAdd;
                    }
                }
                else
                {
                    data = "修改";
                    if (item.BusinessLineId == (long)BusinessLineEnum.Fb)
                    {
                        title = "餐饮客户";
                        dataType = DataType.FbCustomerUpdate;
                    }
                    else if (item.BusinessLineId == (long)BusinessLineEnum.Cp)
                    {
                        title = "消费品客户";
                        dataType = DataType.CpCustomerUpdate;
                        // Type 2 switches to the standard-customer type only for a modified Cp
                        // customer. An added Cp customer with Type 2 still becomes CpCustomerAdd.
                        if (item.Type == 2)
                        {
                            title = "标准客户";
                            dataType = DataType.StdCustomerUpdate;
                        }
                    }
                }
                // CreateTime shows when the pending change happened: CreateTime for an Added row,
                // ModifyTime for any other row. Customer rows are always editable.
                return new UploadInfoDto
                {
                    Id = item.Id,
                    Type = dataType,
                    Title = $"{data}{title}",
                    Code = item.Code,
                    BusinessLineId = item.BusinessLineId,
                    CreateTime = item.State == EntityState.Added ? item.CreateTime : item.ModifyTime,
                    CustomerName = item.CustomerName,
                    Error = item.Error,
                    CanEdit = true,
                    CanDelete = canDeleteTypes.Contains(dataType)
                };
            }).ToList();
        }

        /// <summary>
        /// 销售订单
        /// </summary>
        /// <param name="conn"></param>
        /// <returns></returns>
        private List<UploadInfoDto> UnuploadSale(SQLite.SQLiteConnection conn)
        {
            // Table aliases qualify every column in the select list and the join, so columns such
            // as Id and State are not ambiguous between the two tables.
            var sale = "sale";
            var customer = "customer";
            // Every column is aliased to the matching DataUploadResult property. CustBussLineId
            // becomes BusinessLineId, and ErrorMsg becomes Error.
            var columns = new List<string>
            {
                 $"{customer}.{nameof(CustomerEntity.Name)} as CustomerName"
                , $"{sale}.{nameof(SaleOrderEntity.ErrorMsg)} as Error"
                ,$"{sale}.{nameof(BaseEntity<long>.Id)} as Id"
                , $"{sale}.{nameof(BaseEntity<long>.CreateTime)} as CreateTime"
                , $"{sale}.{nameof(BaseEntity<long>.ModifyTime)} as ModifyTime"
                , $"{sale}.{nameof(BaseEntity<long>.State)} as State"
                ,$"{sale}.{nameof(SaleOrderEntity.StatusId)} as StatusId"
                ,$"{sale}.{nameof(SaleOrderEntity.BillNo)} as BillNo"
                ,$"{sale}.{nameof(SaleOrderEntity.SourceSysTypeId)} as SourceSysTypeId"
                ,$"{sale}.{nameof(SaleOrderEntity.CustBussLineId)} as BusinessLineId"
            };
            // The states are bound as long values into the placeholders generated below.
            var parameters = new List<object>
            {
                (long)EntityState.Added,
                (long)EntityState.Modified
            };
            // The left join keeps orders whose customer is not in the local customer table; for
            // those orders CustomerName comes back null.
            var sql = $"select {string.Join(",", columns)}" +
               $" from {conn.TableName<SaleOrderEntity, long>()} as {sale}" +
               $" left join {conn.TableName<CustomerEntity, long>()} as {customer}" +
               $" on {sale}.{nameof(SaleOrderEntity.CustId)}={customer}.{nameof(CustomerEntity.Id)}" +
               $" where {sale}.{nameof(BaseEntity<long>.State)} in ({string.Join(",", parameters.Select(r => "?"))})";
            // Rows are mapped into DataUploadResult so that State, StatusId and BillNo are
            // available for building the title.
            var results = conn.QueryResult<DataUploadResult>(sql, parameters);
            return results.Select(item =>
            {
                // Any state other than Added, which here can only be Modified, maps to the update
                // type.
                var dataType = item.State == EntityState.Added ? DataType.SaleOrderAdd : DataType.SaleOrderUpdate;

                // Title rules: Added gives 创建. Otherwise StatusId 1 gives 作废 and any other status
                // gives 修改, so a modified order with StatusId 1 reads 作废销售订单. An order with
                // StatusId 1 is never editable, and the bill number is shown as its Code.
                return new UploadInfoDto
                {
                    Id = item.Id,
                    Type = dataType,
                    Title = $"{(item.State == EntityState.Added ? "创建" : item.StatusId == 1 ? "作废" : "修改")}销售订单",
                    Code = item.BillNo,
                    BusinessLineId = item.BusinessLineId,
                    CreateTime = item.State == EntityState.Added ? item.CreateTime : item.ModifyTime,
                    CustomerName = item.CustomerName,
                    Error = item.Error,
                    CanEdit = item.StatusId != 1,
                    CanDelete = canDeleteTypes.Contains(dataType)
                };
            }).ToList();
        }

        /// <summary>
        /// 销售提单
        /// SedoOrderEntity
        /// </summary>
        /// <param name="conn"></param>
        /// <returns></returns>
        private List<UploadInfoDto> UnuploadSedo(SQLite.SQLiteConnection conn)
        {
            // Aliases for the bill table and the joined customer table, used to qualify every
            // column name.
            var sedo = "sedo";
            var customer = "customer";
            // Columns without an alias map by their own column names. Only the customer name, the
            // error and the business line are renamed to match DataUploadResult.
            var columns = new List<string>
            {
                 $"{customer}.{nameof(CustomerEntity.Name)} as CustomerName"
                , $"{sedo}.{nameof(SedoOrderEntity.ErrorMsg)} as Error"
                ,$"{sedo}.{nameof(BaseEntity<long>.Id)}"
                , $"{sedo}.{nameof(BaseEntity<long>.CreateTime)}"
                , $"{sedo}.{nameof(BaseEntity<long>.ModifyTime)}"
                , $"{sedo}.{nameof(BaseEntity<long>.State)}"
                ,$"{sedo}.{nameof(SedoOrderEntity.StatusId)}"
                ,$"{sedo}.{nameof(SedoOrderEntity.BillNo)}"
                ,$"{sedo}.{nameof(SedoOrderEntity.SourceSysTypeId)}"
                ,$"{sedo}.{nameof(SedoOrderEntity.CustBussLineId)} as BusinessLineId"
            };
            // The states are bound as long values, one for each generated placeholder.
            var parameters = new List<object>
            {
                (long)EntityState.Added,
                (long)EntityState.Modified
            };
            // The left join on CustId keeps bills with no matching local customer; their
            // CustomerName is null.
            var sql = $"select {string.Join(",", columns)}" +
               $" from {conn.TableName<SedoOrderEntity, long>()} as {sedo}" +
               $" left join {conn.TableName<CustomerEntity, long>()} as {customer}" +
               $" on {sedo}.{nameof(SedoOrderEntity.CustId)}={customer}.{nameof(CustomerEntity.Id)}" +
               $" where {sedo}.{nameof(BaseEntity<long>.State)} in ({string.Join(",", parameters.Select(r => "?"))})";
            var results = conn.QueryResult<DataUploadResult>(sql, parameters);
            return results.Select(item =>
            {
                // Added rows become SedoOrderAdd, which is deletable. Modified rows become
                // SedoOrderUpdate, which is not.
                var dataType = item.State == EntityState.Added ? DataType.SedoOrderAdd : DataType.SedoOrderUpdate;
                // The title has three parts: the action word (创建, 作废 when StatusId is 1, or 修改),
                // then 车销 when SourceSysTypeId equals VanSale or 销售 otherwise, including when it
                // is null, then 提单. For example, a modified VanSale bill with StatusId 1 reads
                // 作废车销提单.
                return new UploadInfoDto
                {
                    Id = item.Id,
                    Type = dataType,
                    Title =
                    $"{(item.State == EntityState.Added ? "创建" : item.StatusId == 1 ? "作废" : "修改")}{((Int64?)item.SourceSysTypeId == (long)Data.SourceSysTypeEnum.VanSale ? "车销" : "销售")}提单",
                    Code = item.BillNo,
                    BusinessLineId = item.BusinessLineId,
                    CreateTime = item.State == EntityState.Added ? item.CreateTime : item.ModifyTime,
                    CustomerName = item.CustomerName,
                    Error = item.Error,
                    CanEdit = item.StatusId != 1,
                    CanDelete = canDeleteTypes.Contains(dataType)
                };
            }).ToList();
        }

        /// <summary>
        /// 活动检查
        /// ActivityCheckEntity
        /// </summary>
        /// <param name="conn"></param>
        /// <returns></returns>
        private List<UploadInfoDto> UnuploadActivityCheck(SQLite.SQLiteConnection conn)
        {
            // Aliases for the activity check table and the joined customer table.
            var activity = "activity";
            var customer = "customer";
            // Computed once in C#. The bool is then written into the SQL text through
            // interpolation, which produces True or False.
            var deleteType = canDeleteTypes.Contains(DataType.Activity);
            // This query maps straight into UploadInfoDto, so CanEdit, CanDelete, Title and Type
            // are produced as SQL constants rather than set in C#. CheckTime is used as the row
            // time.
            var columns = new List<string>
            {
                 $"{customer}.{nameof(CustomerEntity.Name)} as CustomerName"
                , $"{activity}.{nameof(ActivityCheckEntity.ErrorMsg)} as Error"
                , $"{activity}.{nameof(ActivityCheckEntity.CheckTime)} as CreateTime"
                ,$"{activity}.{nameof(BaseEntity<long>.Id)}"
                , $"{activity}.{nameof(BaseEntity<long>.ModifyTime)}"
                , $"{activity}.{nameof(BaseEntity<long>.State)}"
                , $" 0 as CanEdit"
                , $" {deleteType} as {nameof(UploadInfoDto.CanDelete)}"
                ,$" '活动检查' as {nameof(UploadInfoDto.Title)}"
                ,$" {(int)DataType.Activity} as {nameof(UploadInfoDto.Type)}"
            };
            // The states bind to the IN list placeholders in order, Added first and then Modified.
            var parameters = new List<object>
            {
                EntityState.Added,
                EntityState.Modified
            };
            // Activity checks join to customers through ShopId, not CustId as in the other joins.
            var sql = $"select {string.Join(",", columns)}" +
              $" from {conn.TableName<ActivityCheckEntity, long>()} as {activity}" +
              $" left join {conn.TableName<CustomerEntity, long>()} as {customer}" +
              $" on {activity}.{nameof(ActivityCheckEntity.ShopId)}={customer}.{nameof(CustomerEntity.Id)}" +
              $" where {activity}.{nameof(BaseEntity<long>.State)} in ({string.Join(",", parameters.Select(r => "?"))})";
            // The rows come back already shaped as display rows, so nothing is changed per row.
            return conn.QueryResult<UploadInfoDto>(sql, parameters);
        }

        /// <summary>
        /// 销售标准
        /// </summary>
        /// <param name="conn"></param>
        /// <returns></returns>
        private List<UploadInfoDto> UnuploadSaleStandard(SQLite.SQLiteConnection conn)
        {
            // Embedded into the SQL below as a literal True or False, just like in the activity
            // check query.
            var deleteType = canDeleteTypes.Contains(DataType.SaleStandard);
            // The sale standard code is shown as Code. Every row gets the fixed title, the
            // SaleStandard type and CanEdit 0.
            var columns = new List<string>
            {
                 $"{nameof(SaleStandardInfoEntity.ErrorMsg)} as Error"
                , $"{nameof(SaleStandardInfoEntity.CreateTime)} as CreateTime"
                , $"{nameof(SaleStandardInfoEntity.SaleStandardCode)} as Code"
                ,$"{(int)DataType.SaleStandard} as {nameof(UploadInfoDto.Type)}"
                , $" 0 as {nameof(UploadInfoDto.CanEdit)}"
                , $" {deleteType} as {nameof(UploadInfoDto.CanDelete)}"
                ,$"'销售标准' as {nameof(UploadInfoDto.Title)}"
                ,$"{nameof(BaseEntity<long>.State)}"
                ,$"{nameof(BaseEntity<long>.Id)}"
                ,$"{nameof(SaleStandardInfoEntity.CustomerName)}"
            };
            // These two values produce the IN list placeholders. The draft flag is bound
            // separately in parameterList.
            var parameters = new List<object>
            {
                EntityState.Added,
                EntityState.Modified
            };
            // parameterList repeats the state values and then appends false for the trailing
            // IsDraft=?, so the bind order matches the placeholder order: Added, Modified, false.
            var parameterList = new List<object>();
            parameterList.AddRange(parameters);
            parameterList.Add(false);
            // Only non-draft sale standards are listed, so a standard saved as a draft never
            // appears as pending.
            var sql = $"select {string.Join(",", columns)}" +
              $" from {conn.TableName<SaleStandardInfoEntity, long>()} " +
              $" where {nameof(BaseEntity<long>.State)} in ({string.Join(",", parameters.Select(r => "?"))}) and {nameof(SaleStandardInfoEntity.IsDraft)}=?";
            return conn.QueryResult<UploadInfoDto>(sql, parameterList);
        }

        /// <summary>
        /// 问卷调查
        /// </summary>
        /// <param name="conn"></param>
        /// <returns></returns>
        private List<UploadInfoDto> UnuploadQuestionnaire(SQLite.SQLiteConnection conn)
        {
            // Embedded into the SQL text as True or False.
            var deleteType = canDeleteTypes.Contains(DataType.Questionnaire);
            var columns = new List<string>
            {
                 $"{nameof(BaseEntity<long>.Id)}"
                , $"{nameof(QuestionnaireInfoEntity.CustomerName)}"
                , $"{nameof(QuestionnaireInfoEntity.ErrorMsg)} as Error"
                , $"{nameof(QuestionnaireInfoEntity.CreateTime)} as CreateTime"
                ,$"{nameof(BaseEntity<long>.State)}"
                ,$"'问卷调查' as {nameof(UploadInfoDto.Title)}"
                ,$"{(int)DataType.Questionnaire} as {nameof(UploadInfoDto.Type)}"
                , $"0 as {nameof(UploadInfoDto.CanEdit)}"
                , $" {deleteType} as {nameof(UploadInfoDto.CanDelete)}"
                , $"{nameof(BaseEntity<long>.State)}"
            };
            // Only these two values are used to count IN list placeholders; the draft flag is
            // added afterwards.
            var parameters = new List<object>
            {
                EntityState.Added,
                EntityState.Modified
            };
            // Built in the same order as the SQL, so the values bind as Added, Modified, false for
            // IsDraft.
            var parameterList = new List<object>();
            parameterList.AddRange(parameters);
            parameterList.Add(false);
            // Draft questionnaires are excluded in the same way as sale standards, through an
            // IsDraft=? filter.
            var sql = $"select {string.Join(",", columns)}" +
              $" from {conn.TableName<QuestionnaireInfoEntity, long>()} " +
              $" where {nameof(BaseEntity<long>.State)} in ({string.Join(",", parameters.Select(r => "?"))})   and {nameof(SaleStandardInfoEntity.IsDraft)}=?";
            return conn.QueryResult<UploadInfoDto>(sql, parameterList);
        }

        /// <summary>
        /// 签到/签退
        /// </summary>
        /// <param name="conn"></param>
        /// <returns></returns>
        private List<UploadInfoDto> UnuploadSignIn(SQLite.SQLiteConnection conn)
        {
            // Aliases for the visit table and the joined customer table.
            var sign = "sign";
            var customer = "customer";
            // SignInTime and SignOutTime are aliased to CreateTime and ModifyTime. This lets one
            // visit row carry both times and later produce a sign-in entry and a sign-out entry.
            var columns = new List<string>
            {
                 $"{customer}.{nameof(CustomerEntity.Name)} as CustomerName"
                , $"{sign}.{nameof(VisitEntity.ErrorMsg)} as Error"
                , $"{sign}.{nameof(VisitEntity.SignInTime)} as CreateTime"
                , $"{sign}.{nameof(VisitEntity.SignOutTime)} as ModifyTime"
                ,$"{sign}.{nameof(BaseEntity<long>.Id)}"
                , $"{sign}.{nameof(VisitEntity.UploadState)}"
                , $"{sign}.{nameof(BaseEntity<long>.State)}"
            };
            var parameters = new List<object>
            {
                EntityState.Added,
                EntityState.Modified
            };
            var sql = $"select {string.Join(",", columns)}" +
              $" from {conn.TableName<VisitEntity, long>()} as {sign}" +
              $" left join {conn.TableName<CustomerEntity, long>()} as {customer}" +
              $" on {sign}.{nameof(VisitEntity.CustId)}={customer}.{nameof(CustomerEntity.Id)}" +
              $" where {sign}.{nameof(BaseEntity<long>.State)} in ({string.Join(",", parameters.Select(r => "?"))}) ";
            // Mapped into DataUploadResult so that UploadState is available for the sign-in check
            // below.
            var results = conn.QueryResult<DataUploadResult>(sql, parameters);
            var list = new List<UploadInfoDto>();
            foreach (var item in results)
            {
                // A sign-in counts as already sent when UploadState is SignInSuccessed or
                // Uploaded.
                var isSignUploaded = item.UploadState == UploadedState.SignInSuccessed || item.UploadState == UploadedState.Uploaded;
                // A sign-in entry is listed only when the sign-in time is not DateTime.MinValue
                // and the sign-in has not been sent.
                if (item.CreateTime != DateTime.MinValue && !isSignUploaded)
                {
                    var deleteType = canDeleteTypes.Contains(DataType.VisitSignIn);
                    list.Add(new UploadInfoDto
                    {
                        Id = item.Id,
                        Type = DataType.VisitSignIn,
                        Title = $"门店签到",
                        CreateTime = item.CreateTime,
                        CustomerName = item.CustomerName,
                        Error = item.Error,
                        CanEdit = false,
                        CanDelete = deleteType
                    });
                }
                // A sign-out entry is added whenever a sign-out time is set; UploadState is not
                // checked for it. For example, a visit with both times and state NotUpload yields
                // two entries that share the same Id.
                if (item.ModifyTime != DateTime.MinValue)
                {
                    // Sign-out rows take their delete flag from DataType.VisitSignIn, the same as
                    // sign-in rows.
                    var deleteType = canDeleteTypes.Contains(DataType.VisitSignIn);
                    // The sign-out entry uses the sign-out time as its row time, so it sorts apart
                    // from the sign-in entry of the same visit.
                    list.Add(new UploadInfoDto
                    {
                        Id = item.Id,
                        Type = DataType.VisitSignOut,
                        Title = $"门店签退",
                        CreateTime = item.ModifyTime,
                        CustomerName = item.CustomerName,
                        Error = item.Error,
                        CanEdit = false,
                        CanDelete = deleteType
                    });
                }
            }
            // The list has zero, one or two entries per visit row, depending on which times are
            // set and the sign-in state.
            return list;
        }


        #region 未上传数量
        /// <summary>
        /// Pending total for all tables. Any exception raised in the transaction is caught and
        /// reported as 0 instead of being passed on.
        /// </summary>
        public async Task<int> QueryAllBeUploadCountAsync(CancellationToken cancellationToken = default)
        {
            int sumCount = 0;
            try
            {
                // All counts are taken through one connection inside one transaction.
                await StoreRoom.Default.DbContext.RunInTransactionAsync(conn =>
                {
                    // Customers, activity checks, bills and sale orders are counted with
                    // UnUploadCount's default filter and no extra condition.
                    var conut1 = conn.UnUploadCount<CustomerEntity, long>();
                    var conut2 = conn.UnUploadCount<ActivityCheckEntity, long>();
                    var conut3 = conn.UnUploadCount<SedoOrderEntity, long>();
                    var conut4 = conn.UnUploadCount<SaleOrderEntity, long>();
                    // A visit counts once for its sign-in when its sign-in day is not the
                    // DateTime.MinValue day and UploadState is NotUpload or SignOutSuccessed.
                    // Date() compares the two by calendar day.
                    var conut51 = conn.UnUploadCount<VisitEntity, long>(" Date(SignInTime) <> Date(?) and UploadState in (?,?)", new List<object> { DateTime.MinValue, UploadedState.NotUpload, UploadedState.SignOutSuccessed });
                    // A visit counts again for its sign-out when a sign-out time is set and its
                    // state is NotUpload, SignInSuccessed or SignOutSuccessed, so one visit can add
                    // 2 to the total.
                    var conut52 = conn.UnUploadCount<VisitEntity, long>(" Date(SignOutTime) <> Date(?) and UploadState in (?,?,?)", new List<object> { DateTime.MinValue, UploadedState.NotUpload, UploadedState.SignInSuccessed, UploadedState.SignOutSuccessed });
                    // Sign-ins and sign-outs are added together, so one visit can count once or
                    // twice.
                    var conut5 = conut51 + conut52;
                    // Sale standards add the extra conditions IsDraft false and State not Deleted.
                    var conut6 = conn.UnUploadCount<SaleStandardInfoEntity, long>(" IsDraft = ? and State != ?", new List<object> { false, EntityState.Deleted });
                    // Questionnaires add only the non-draft condition.
                    var conut7 = conn.UnUploadCount<QuestionnaireInfoEntity, long>(" IsDraft = ?", new List<object> { false });
                    // For example: 2 customers, 0 checks, 1 bill, 3 orders, 1 visit with both
                    // times and state NotUpload (1+1), 0 standards and 1 questionnaire give a
                    // total of 9.
                    sumCount = conut1 + conut2 + conut3 + conut4 + conut5+conut6+conut7;
                });
                return sumCount;
            }
            catch
            {
                // Any failure while counting shows 0 pending items rather than raising an error.
                return 0;
            }
        }

        /// <summary>
        /// 待上传客户数量
        /// </summary>
        /// <returns></returns>
        public Task<int> QueryCreateFbCustomerUploadCountAsync(CancellationToken cancellationToken = default)
        {
            // This Fb-named method calls the app service method named for rest customers.
            return _dataUploadAppService.QueryCreateRestCustomerUploadCountAsync();
        }

        /// <summary>
        /// 待上传客户
        /// </summary>
        /// <returns></returns>
        public Task<List<CustomerDetailDto>?> QueryCreateFbCustomerUploadAsync(CancellationToken cancellationToken = default)
        {
            // Returns the app service result as is, and it may be null.
            return _dataUploadAppService.QueryCreateFbCustomerUploadAsync();
        }

        /// <summary>
        /// 上传新增客户成功
        /// </summary>
        /// <param name="localId"></param>
        /// <param name="remoteId"></param>
        /// <param name="customerCode"></param>
        /// <param name="chainSystem"></param>
        /// <returns></returns>
        public Task UploadFbCustomerCreatedSucceedAsync(long localId, long remoteId, string customerCode, ChainSystemResultDto? chainSystem, bool success = true, string? errorMsg = null)
        {
            // success and errorMsg are passed through too, so the same call records a failed
            // create as well as a successful one.
            return _dataUploadAppService.UploadFbCustomerCreateAsync(localId, remoteId, customerCode, chainSystem, success, errorMsg);
        }

        /// <summary>
        /// 待修改上传客户数量
        /// </summary>
        /// <returns></returns>
        public Task<int> UploadUpdateFbCustomerCountAsync(CancellationToken cancellationToken = default)
        {
            // This Fb-named update count calls the app service method named for rest customers.
            return _dataUploadAppService.QueryUpdateRestCustomerUploadCountAsync();
        }

        /// <summary>
        /// 待修改上传客户
        /// </summary>
        /// <returns></returns>
        public Task<List<CustomerDetailDto>?> QueryUpdateFbCustomerUploadAsync(CancellationToken cancellationToken = default)
        {
            return _dataUploadAppService.QueryUpdateRestCustomerUploadAsync();
        }

        /// <summary>
        /// 上传修改客户成功
        /// </summary>
        /// <param name="remoteId"></param>
        /// <param name="chainSystem"></param>
        /// <returns></returns>
        public Task UploadFbCustomerUpdateSucceedAsync(long remoteId, ChainSystemResultDto? chainSystem,bool success=true,string? errorMsg=null)
        {
            // Passes the remote id, the chain system result and the outcome flags on unchanged.
            return _dataUploadAppService.UploadFbCustomerUpdateSucceedAsync(remoteId, chainSystem,success,errorMsg);
        }

        /// <summary>
        /// 待上传消费品客户数量
        /// </summary>
        /// <returns></returns>
        public Task<int> QueryCreateCpCustomerUploadCountAsync(CancellationToken cancellationToken = default)
        {
            return _dataUploadAppService.QueryCreateCpCustomerUploadCountAsync();
        }

        /// <summary>
        /// 待上传消费品客户
        /// </summary>
        /// <returns></returns>
        public Task<List<CustomerCpCreateDto>?> QueryCreateCpCustomerUploadAsync(CancellationToken cancellationToken = default)
        {
            // Returns the app service list as is, and it may be null.
            return _dataUploadAppService.QueryCreateCpCustomerUploadAsync();
        }

        /// <summary>
        /// 上传消费品新增客户成功
        /// </summary>
        /// <param name="localId"></param>
        /// <param name="remoteId"></param>
        /// <param name="customerCode"></param>
        /// <returns></returns>
        public Task UploadCpCustomerCreatedSucceedAsync(long localId, long remoteId, string customerCode, bool success = true, string? errorMsg = null)
        {
            // Unlike the Fb variant, this call has no chain system argument.
            return _dataUploadAppService.UploadCpCustomerCreateAsync(localId, remoteId, customerCode, success, errorMsg);
        }

        /// <summary>
        /// 待修改上传消费品客户数量
        /// </summary>
        /// <returns></returns>
        public Task<int> UploadUpdateCpCustomerCountAsync(CancellationToken cancellationToken = default)
        {
            return _dataUploadAppService.QueryUpdateCpCustomerUploadCountAsync();
        }

        /// <summary>
        /// 待修改上传消费品客户
        /// </summary>
        /// <returns></returns>
        public Task<List<CustomerCpUpdateDto>?> QueryUpdateCpCustomerUploadAsync(CancellationToken cancellationToken = default)
        {
            return _dataUploadAppService.QueryUpdateCpCustomerUploadAsync();
        }

        /// <summary>
        /// 上传修改消费品客户成功
        /// </summary>
        /// <param name="remoteId"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public Task UploadCpCustomerUpdateSucceedAsync(long remoteId, string? code=null, bool success = true, string? errorMsg = null)
        {
            // code defaults to null when the caller gives no customer code.
            return _dataUploadAppService.UploadCpCustomerUpdateSucceedAsync(remoteId,code,success,errorMsg);
        }

        /// <summary>
        /// 待修改上传标准客户数量
        /// </summary>
        /// <returns></returns>
        public Task<int> UploadUpdateStdCustomerCountAsync(CancellationToken cancellationToken = default)
        {
            return _dataUploadAppService.QueryStdCustomerUploadCountAsync();
        }

        /// <summary>
        /// 待修改上传标准客户
        /// </summary>
        /// <returns></returns>
        public Task<List<UpdateMobileStdCustDto>?> QueryStdCustomerUploadAsync(CancellationToken cancellationToken = default)
        {
            // Standard-customer updates are read through their own app service method.
            return _dataUploadAppService.QueryStdCustomerUploadAsync();
        }

        /// <summary>
        /// 上传修改标准客户成功
        /// </summary>
        /// <param name="remoteId"></param>
        /// <returns></returns>
        public Task UploadStdCustomerUpdateSucceedAsync(long remoteId, bool success = true, string? errorMsg = null)
        {
            // Calls the same app service method as UploadCpCustomerUpdateSucceedAsync, using named
            // arguments so code keeps its default.
            return _dataUploadAppService.UploadCpCustomerUpdateSucceedAsync(remoteId, success: success, errorMsg: errorMsg);
        }

        /// <summary>
        /// 创建待上传提单数量
        /// </summary>
        /// <returns></returns>
        public Task<int> QueryCreateSedoUploadCountAsync(CancellationToken cancellationToken = default)
        {
            return _dataUploadAppService.QueryCreateSedoUploadCountAsync();
        }

        /// <summary>
        /// 创建待上传提单
        /// </summary>
        /// <returns></returns>
        public async Task<List<SeDoCreateOrUpdateDto>?> QueryCreateSedoUploadAsync(bool exceptCreateCustomer = false, CancellationToken cancellationToken = default)
        {
            // Ids from CreateCustomerIds are loaded on every call, whatever the flag is.
            var customerIds = await _dataUploadAppService.CreateCustomerIds();
            Expression<Func<SedoOrderEntity, bool>>? query = null;
            // The filter is built only when exceptCreateCustomer is true and the id list is not
            // empty. Otherwise query stays null and the app service gets no filter.
            if (exceptCreateCustomer && customerIds.Count > 0)
                query = r => !customerIds.Contains(r.CustId);
            return await _dataUploadAppService.QueryCreateSedoUploadAsync(query);
        }

        /// <summary>
        /// 创建待上传提单
        /// </summary>
        /// <returns></returns>
        public Task<List<SeDoCreateOrUpdateDto>?> QuerySedoUploadAsync(long[] customerIds, BusinessLineEnum businessCustomerType, CancellationToken cancellationToken = default)
        {
            // Keeps only bills whose CustId is in customerIds. An empty array matches no bill.
            return _dataUploadAppService.QueryCreateSedoUploadAsync(r => customerIds.Contains(r.CustId));
        }

        /// <summary>
        /// 修改待上传提单数量
        /// </summary>
        /// <returns></returns>
        public Task<int> QueryUpdateSedoUploadCountAsync(CancellationToken cancellationToken = default)
        {
            return _dataUploadAppService.QueryUpdateSedoUploadCountAsync();
        }

        /// <summary>
        /// 修改待上传提单
        /// </summary>
        /// <returns></returns>
        public Task<List<SeDoCreateOrUpdateDto>?> QueryUpdateSedoUploadAsync(CancellationToken cancellationToken = default)
        {
           return _dataUploadAppService.QueryUpdateSedoUploadAsync();
        }

        /// <summary>
        /// 更新提单的客户Id
        /// </summary>
        /// <param name="localId"></param>
        /// <param name="remoteId"></param>
        /// <returns></returns>
        public Task UpdateSedoCustomerIdAsync(long localId, long remoteId, BusinessLineEnum businessLine)
        {
            // Passes the local id, the remote id and the business line to the app service, which
            // updates the bills' customer id.
            return _dataUploadAppService.UpdateSedoCustomerIdAsync(localId, remoteId, businessLine);
        }

        /// <summary>
        /// 提单全上传成功
        /// </summary>
        /// <returns></returns>
        public Task UploadSedoSucceedAsync(List<UploadResultDto> dto)
        {
            // Hands the whole batch of upload results to the app service in a single call.
            return _dataUploadAppService.UploadSedoOrderSucceedAsync(dto);
        }

        /// <summary>
        /// 新建待上传销售订单数量
        /// </summary>
        /// <returns></returns>
        public Task<int> QueryCreateOrderUploadCountAsync(CancellationToken cancellationToken = default)
        {
            return _dataUploadAppService.QueryCreateOrderUploadCountAsync();
        }

        /// <summary>
        /// 新建待上传销售订单
        /// </summary>
        /// <returns></returns>
        public async Task<List<SaleOrderCreateOrUpdateDto>?> QueryCreateOrderUploadAsync(bool excpetCreateCustomer = false, CancellationToken cancellationToken = default)
        {
            // Same pattern as the bill query: the customer ids are loaded first, then turned into
            // an optional exclusion filter.
            var customerIds = await _dataUploadAppService.CreateCustomerIds();
            Expression<Func<SaleOrderEntity, bool>>? query = null;
            // The filter applies only when the flag is set and the list is not empty. With a null
            // query, the app service gets no filter.
            if (excpetCreateCustomer && customerIds.Count > 0)
                query = r => !customerIds.Contains(r.CustId);
            return await _dataUploadAppService.QueryCreateOrderUploadAsync(query);
        }

        /// <summary>
        /// 新建待上传销售订单
        /// </summary>
        /// <returns></returns>
        public Task<List<SaleOrderCreateOrUpdateDto>?> QueryOrderUploadAsync(long[] customerIds, BusinessLineEnum businessCustomerType, CancellationToken cancellationToken = default)
        {
            // Keeps only orders for the given customers. An empty array returns no orders.
            return _dataUploadAppService.QueryCreateOrderUploadAsync(r => customerIds.Contains(r.CustId));
        }

        /// <summary>
        /// 修改待上传销售订单数量
        /// </summary>
        /// <returns></returns>
        public Task<int> QueryUpdateOrderUploadCountAsync(CancellationToken cancellationToken = default)
        {
            return _dataUploadAppService.QueryUpdateOrderUploadCountAsync();
        }

        /// <summary>
        /// 修改待上传销售订单
        /// </summary>
        /// <returns></returns>
        public Task<List<SaleOrderCreateOrUpdateDto>?> QueryUpdateOrderUploadAsync(CancellationToken cancellationToken = default)
        {
            return _dataUploadAppService.QueryUpdateOrderUploadAsync();
        }

        /// <summary>
        /// 更新销售订单的客户Id
        /// </summary>
        /// <param name="localId"></param>
        /// <param name="remoteId"></param>
        /// <returns></returns>
        public Task UpdateOrderCustomerIdAsync(long localId, long remoteId, BusinessLineEnum businessLine)
        {
            // Passes the local id, the remote id and the business line to the app service, which
            // updates the orders' customer id.
            return _dataUploadAppService.UpdateOrderCustomerIdAsync(localId, remoteId, businessLine);
        }

        /// <summary>
        /// 销售订单全上传成功
        /// </summary>
        /// <returns></returns>
        public Task UploadOrderSucceedAsync(List<UploadResultDto> dto)
        {
            // Writes back the results of the sale order batch in one call.
            return _dataUploadAppService.UploadSaleOrderSucceedAsync(dto);
        }

        /// <summary>
        /// 待上传签到签退数量
        /// </summary>
        /// <returns></returns>
        public Task<int> QuerySignUploadCountAsync(CancellationToken cancellationToken = default)
        {
            // Counts sign-ins and sign-outs through the app service. This is separate from the
            // visit counting done in QueryAllBeUploadCountAsync.
            return _dataUploadAppService.QuerySignInUploadCountAsync();
        }

        /// <summary>
        /// 待上传签到签退
        /// </summary>
        /// <returns></returns>
        public async Task<List<SignDto>?> QuerySignUploadAsync(bool excpetCreateCustomer = false, CancellationToken cancellationToken = default)
        {
            // Loads the customer ids used for the optional exclusion of visits.
            var customerIds = await _dataUploadAppService.CreateCustomerIds();
            Expression<Func<VisitEntity, bool>>? query = null;
            // Visits of the listed customers are excluded only when the flag is set and the list
            // is not empty.
            if (excpetCreateCustomer && customerIds.Count > 0)
                query = r => !customerIds.Contains(r.CustId);
            return await _dataUploadAppService.QuerySignInUploadAsync(query);
        }

        /// <summary>
        /// 待上传签到/签退
        /// </summary>
        /// <returns></returns>
        public Task<List<SignDto>?> QuerySignUploadAsync(long[] customerIds, BusinessLineEnum businessCustomerType, CancellationToken cancellationToken = default)
        {
            // Keeps only visits whose CustId is in customerIds. An empty array returns none.
            return _dataUploadAppService.QuerySignInUploadAsync(r => customerIds.Contains(r.CustId));
        }

        /// <summary>
        /// 更新签到/签退客户Id
        /// </summary>
        /// <param name="localId"></param>
        /// <param name="remoteId"></param>
        /// <param name="businessLine"></param>
        /// <returns></returns>
        public Task UpdateVisitSignCustomerIdAsync(long localId, long remoteId, BusinessLineEnum businessLine)
        {
            return _dataUploadAppService.UpdateVisitSignCustomerIdAsync(localId, remoteId, businessLine);
        }

        /// <summary>
        /// 签到/签退上传成功
        /// </summary>
        /// <returns></returns>
        public Task UploadVisitSignSucceedAsync(List<long> oldListIds, List<long> neoListIds)
        {
            // Passes two id lists, kept separate, to the app service, which records which visits
            // were uploaded.
            return _dataUploadAppService.UploadVisitSignSucceedAsync(oldListIds, neoListIds);
        }

        /// <summary>
        /// 待上传活动检查数量
        /// </summary>
        /// <returns></returns>
        public Task<int> QueryActivityCheckCountAsync(CancellationToken cancellationToken = default)
        {
            return _dataUploadAppService.QueryActivityCheckCountAsync();
        }

        /// <summary>
        /// 待上传活动检查
        /// </summary>
        /// <returns></returns>
        public async Task<List<ActivityCheckCreateDto>?> QueryActivityCheckAsync(bool excpetCreateCustomer = false, CancellationToken cancellationToken = default)
        {
            // Activity checks are matched on ShopId rather than CustId, in line with the join in
            // UnuploadActivityCheck.
            var customerIds = await _dataUploadAppService.CreateCustomerIds();
            Expression<Func<ActivityCheckEntity, bool>>? query = null;
            // The filter is built only when the flag is set and there is at least one id.
            if (excpetCreateCustomer && customerIds.Count > 0)
                query = r => !customerIds.Contains(r.ShopId);
            return await _dataUploadAppService.QueryActivityCheckAsync(query);
        }

        /// <summary>
        /// 待上传活动检查
        /// </summary>
        /// <returns></returns>
        public Task<List<ActivityCheckCreateDto>?> QueryActivityCheckAsync(long[] customerIds, BusinessLineEnum businessCustomerType, CancellationToken cancellationToken = default)
        {
            // Keeps only checks whose ShopId is in customerIds. An empty array returns none.
            return _dataUploadAppService.QueryActivityCheckAsync(r => customerIds.Contains(r.ShopId));
        }

        /// <summary>
        /// 更新活动检查客户Id
        /// </summary>
        /// <param name="localId"></param>
        /// <param name="remoteId"></param>
        /// <returns></returns>
        public Task UpdateCpActivityCustomerIdAsync(long localId, long remoteId, BusinessLineEnum businessLine)
        {
            return _dataUploadAppService.UpdateCpActivityCustomerIdAsync(localId, remoteId, businessLine);
        }

        /// <summary>
        /// 活动检查上传成功
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public Task UploadActivitiesSucceedAsync(List<long> ids)
        {
            // Passes the ids of the uploaded checks to the app service, which records the result.
            return _dataUploadAppService.UploadActivitiesSucceedAsync(ids);
        }

        /// <summary>
        /// 销售标准数量
        /// </summary>
        /// <returns></returns>
        public Task<int> UploadSaleStandardCheckCountAsync(CancellationToken cancellationToken = default)
        {
            return _dataUploadAppService.SaleStandardCountAsync();
        }

        /// <summary>
        /// 销售标准提交
        /// </summary>
        /// <param name="progressAction"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual Task UploadSaleStandardCheckAsync(Action<float> progressAction, Action<int, string> extendResult, CancellationToken cancellationToken = default)
        {
            // The base version does nothing and completes at once. A subclass can override it and
            // use QuerySaleStandardAsync and UploadSaleStandardSucceedAsync.
            return Task.CompletedTask;
        }

        /// <summary>
        /// 销售标准数据
        /// </summary>
        /// <returns></returns>
        protected async Task<List<SaleStandardCommitDto>?> QuerySaleStandardAsync()
        {
            // Protected, so only derived upload code reads the sale standard payload.
            return await _dataUploadAppService.GetSaleStandardList();
        }

        /// <summary>
        /// 销售标准终端上传成功回写结果
        /// </summary>
        /// <returns></returns>
        protected async Task UploadSaleStandardSucceedAsync(List<UploadResult> response)
        {
            // Protected counterpart of the query above. It writes the upload results back through
            // the app service.
            await _dataUploadAppService.UploadSaleStandardSucceedAsync(response);
        }

        /// <summary>
        /// 问卷调查数量
        /// </summary>
        /// <returns></returns>
        public Task<int> UploadQuestionnaireCountAsync(CancellationToken cancellationToken = default)
        {
            return _dataUploadAppService.QuestionnaireCountAsync();
        }

        /// <summary>
        /// 问卷调查数据
        /// </summary>
        /// <returns></returns>
        public async Task<List<QuestionnaireSubmitRecordDto>?> QueryQuestionnaireList()
        {
            // Returns the app service list as is, and it may be null.
            return await _dataUploadAppService.GetQuestionnaireList();
        }

        /// <summary>
        /// 问卷调查提交
        /// </summary>
        /// <param name="progress"></param>
        /// <param name="extendResult"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual Task UploadQuestionnaireAsync(Action<float> progress, Action<int, string> extendResult, CancellationToken cancellationToken)
        {
            // The base version completes at once. An override can read the data through
            // QueryQuestionnaireList and write results back through
            // UploadQuestionnaireSucceedAsync.
            return Task.CompletedTask;
        }

        /// <summary>
        /// 问卷调查终端上传成功回写结果
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        protected async Task UploadQuestionnaireSucceedAsync(List<UploadResult> response)
        {
            // Writes the questionnaire upload results back through the app service.
            await _dataUploadAppService.UploadQuestionnaireSucceedAsync(response);
        }
        #endregion

        #region 资源上传

        /// <summary>
        /// 将要上传的资源加入上传池子
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <param name="models"></param>
        /// <param name="func"></param>
        /// <returns></returns>
        public async Task AddResourceAsync<TModel>(List<TModel> models, Func<TModel, ResourceDto> func)
        {
            // func runs on every model during ToList, before anything is queued. If func throws
            // for any model, nothing from this call is queued.
            var sources = models.Select(r => func(r)).ToList();
            await _dataUploadAppService.QueueResourceAsync(sources);
        }

        /// <summary>
        /// The base version does nothing for Fb customer creation.
        /// </summary>
        public virtual Task UploadCreateFbCustomerAsync(Action<float> progresssAction, Action<int, string> extendResult, CancellationToken cancellationToken = default)
        {
            // A completed Task<long> is returned as a plain Task, so callers do not see the value.
            return Task.FromResult(0L);
        }

        public virtual Task<int> UploadCreateFbCustomerCountAsync(CancellationToken cancellationToken = default)
        {
            // The base count is always 0.
            return Task.FromResult(0);
        }

        public virtual Task UploadUpdateFbCustomerAsync(Action<float> progresssAction, Action<int, string> extendResult, CancellationToken cancellationToken = default)
        {
            // Completes at once; the long result is not visible through the Task return type.
            return Task.FromResult(0L);
        }

        public virtual Task UploadCreateCpCustomerAsync(Action<float> progressAction, Action<int, string> extendResult, CancellationToken cancellationToken = default)
        {
            // The base version does no Cp customer creation.
            return Task.FromResult(0L);
        }

        public virtual Task<int> UploadCreateCpCustomerCountAsync(CancellationToken cancellationToken = default)
        {
            // The base count is always 0.
            return Task.FromResult(0);
        }

        public virtual Task UploadUpdateCpCustomerAsync(Action<float> progressAction, Action<int, string> extendResult, CancellationToken cancellationToken = default)
        {
            // Returns an already completed task.
            return Task.FromResult(0L);
        }
        public virtual Task UploadUpdateStdCustomerAsync(Action<float> progressAction, Action<int, string> extendResult, CancellationToken cancellationToken = default)
        {
            // The base version does no standard customer update and completes at once.
            return Task.FromResult(0L);
        }

        public virtual Task UploadSedoOrdersAsync(Action<float> progressAction, Action<int, string> extendResult, CancellationToken cancellationToken = default)
        {
            // A completed Task<List<long>> returned as Task; the empty list is never seen by
            // callers.
            return Task.FromResult(new List<long>());
        }

        public virtual Task<int> UploadSedoOrdersCountAsync(CancellationToken cancellationToken = default)
        {
            // The base count is always 0.
            return Task.FromResult(0);
        }

        public virtual Task UploadSaleOrdersAsync(Action<float> progressAction, Action<int, string> extendResult, CancellationToken cancellationToken = default)
        {
            // Returns an already completed task; the list it holds is not exposed.
            return Task.FromResult(new List<long>());
        }

        public virtual Task<int> UploadSaleOrdersCountAsync(CancellationToken cancellationToken = default)
        {
            // The base count is always 0.
            return Task.FromResult(0);
        }

        public virtual Task UploadSignAsync(Action<float> progressAction, Action<int, string> extendResult, CancellationToken cancellationToken = default)
        {
            // Returns an already completed task with no visible result.
            return Task.FromResult(new List<long>());
        }

        public virtual Task<int> UploadSignCountAsync(CancellationToken cancellationToken = default)
        {
            // The base count is always 0.
            return Task.FromResult(0);
        }

        public virtual Task UploadActivityCheckAsync(Action<float> progressAction, Action<int, string> extendResult, CancellationToken cancellationToken = default)
        {
            // Returns an already completed task with no visible result.
            return Task.FromResult(new List<long>());
        }

        public virtual Task<int> UploadActivityCheckCountAsync(CancellationToken cancellationToken = default)
        {
            // The base count is always 0.
            return Task.FromResult(0);
        }

        public virtual Task UploadResourceAsync(Action<float> progress, CancellationToken cancellationToken)
        {
            // The base resource upload does nothing and completes at once.
            return Task.FromResult(new List<long>());
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="type"></param>
        /// <param name="localId"></param>
        /// <returns></returns>
        /// <exception cref="CaltaRo1Exception"></exception>
        public async Task<long> DeleteAsync(DataType type, long localId)
        {
            // Types not in canDeleteTypes are rejected before storage is touched, so the app
            // service only ever gets deletable types.
            if (!canDeleteTypes.Contains(type))
            {
                throw new CaltaRo1Exception("暂不支持此类型数据删除");
            }
            // Returns whatever long the app service reports for the deletion.
            return await _dataUploadAppService.DeleteAsync(type, localId);
        }

        /// <summary>
        /// 数据加入推送队列
        /// </summary>
        /// <param name="sources"></param>
        /// <returns></returns>
        public async Task QueueResourceAsync(List<ResourceDto> sources)
        {
            // Same queueing path as AddResourceAsync, but the caller has already built the
            // ResourceDto list.
            await _dataUploadAppService.QueueResourceAsync(sources);
        }

        /// <summary>
        /// 查询资源数量
        /// </summary>
        /// <returns></returns>
        public async Task<int> UploadResourceCountAsync(CancellationToken cancellationToken)
        {
            // Count of queued resources as reported by the app service.
            return await _dataUploadAppService.ResourceCountAsync();
        }

        /// <summary>
        /// 查询资源列表
        /// </summary>
        /// <returns></returns>
        public async Task<List<ResourceUploadDto>?> QueryResourceListAsync()
        {
            // Returns the queued resource list, which may be null.
            return await _dataUploadAppService.GetResourceListAsync();
        }

        /// <summary>
        /// 上传资源结果
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public async Task UploadResourceResultAsync(List<ResourceResultDto> result)
        {
            // Writes the per-resource outcomes back through the app service.
            await _dataUploadAppService.UploadResourceResultAsync(result);
        }

        #endregion

        /// <summary>
        /// Records an upload error message on one entity of type TEntity. Any exception from the
        /// write is caught and dropped, so the caller continues even if the error could not be
        /// saved.
        /// </summary>
        protected async Task SetUploadErrorAsync<TEntity>(long id, string error) where TEntity : BaseEntity<long>, new()
        {
            try
            {
                await _dataUploadAppService.SetUploadErrorAsync<TEntity>(id, error);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Batch form: records one error message on every entity id given. Failures are swallowed
        /// in the same way as the single-id form.
        /// </summary>
        protected async Task SetUploadErrorAsync<TEntity>(IEnumerable<long> ids, string error) where TEntity : BaseEntity<long>, new()

        {
            try
            {
                await _dataUploadAppService.SetUploadErrorAsync<TEntity>(ids, error);
            }
            catch (Exception)
            {
            }
        }

    }
}
