using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Models.SedoOrder;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Entity.SedoOrder;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using Frameworks;
using SQLite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.AppService
{
    /// <summary>
    /// 本地数据上传
    /// </summary>
    public partial class DataUploadAppService
    {
        private readonly CustomerService _customerService;
        private readonly Interface.ICustomerCpDetailService _customerCpDetailService;
        private readonly Interface.ICustomerEmployeeRelService _customerEmployeeRelService;
        private readonly Interface.ICustomerPhotoService _customerPhotoService;
        private readonly Interface.Visit.IVisitService _visitService;
        private readonly Interface.ICustomerFbDetailService _customerFbDetailService;
        private readonly Interface.IActivityCheckService _activityCheckService;
        private readonly Interface.IActivityCheckPhotoService _activityCheckPhotoService;
        private readonly Interface.ISaleOrderService _saleOrderService;
        private readonly Interface.ISaleOrderDetailService _saleOrderDetailService;
        private readonly Interface.ISedoOrderService _sedoOrderService;
        private readonly Interface.ISedoOrderDetailService _sedoDetlService;
        private readonly SaleStandardInfoService _saleStandardInfoService;
        private readonly QuestionnaireInfoService _questionnaireInfoService;
        private readonly DbContextBase _dbContext;
        private readonly ICStockBalService _icStockBalService;
        private readonly ResourceService _resourceService;
        private readonly SedoDetailExtAppService _sedoDetailExtAppService;
        private readonly BatchDetailAppService _batchDetailAppService;
        private readonly SedoExtAppService _sedoExtAppService;

        public DataUploadAppService(DbContextBase dbContext)
        {
            _customerService = new CustomerService(dbContext);
            _customerCpDetailService = new CustomerCpDetailService(dbContext);
            _customerEmployeeRelService = new CustomerEmployeeRelService(dbContext);
            _customerPhotoService = new CustomerPhotoService(dbContext);
            _visitService = new VisitService(dbContext);
            _customerFbDetailService = new CustomerFbDetailService(dbContext);
            _activityCheckService = new ActivityCheckService(dbContext);
            _activityCheckPhotoService = new ActivityCheckPhotoService(dbContext);
            _saleOrderService = new SaleOrderService(dbContext);
            _saleOrderDetailService = new SaleOrderDetailService(dbContext);
            _sedoOrderService = new SedoOrderService(dbContext);
            _sedoDetlService = new SedoOrderDetailService(dbContext);
            _saleStandardInfoService = new SaleStandardInfoService(dbContext);
            _questionnaireInfoService = new QuestionnaireInfoService(dbContext);
            _resourceService = new ResourceService(dbContext);
            _icStockBalService = new ICStockBalService(dbContext);
            _sedoDetailExtAppService =
              StoreRoom.Default.GetService<SedoDetailExtAppService>();
            _batchDetailAppService =
             StoreRoom.Default.GetService<BatchDetailAppService>();
            _sedoExtAppService =
            StoreRoom.Default.GetService<SedoExtAppService>();
            _dbContext = dbContext;
        }

        /// <summary>
        /// 创建客户-ID
        /// </summary>
        /// <returns></returns>
        public async Task<List<long>> CreateCustomerIds()
        {
            // Restaurant IDs come first and CP IDs are appended after them. The restaurant list
            // itself is extended and returned, and duplicates between the two lists are not
            // removed.
            List<long> fbCustomerIds = await QueryCreateRestCustomerUploadIdsAsync();
            List<long> cpCustomerIds = await QueryCreateCpCustomerIdsAsync();
            fbCustomerIds.AddRange(cpCustomerIds);
            return fbCustomerIds;
        }

        /// <summary>
        /// 创建餐饮客户-数量
        /// </summary>
        /// <returns></returns>
        public async Task<int> QueryCreateRestCustomerUploadCountAsync()
        {
            return await _customerFbDetailService.GetStateCountAsync(EntityState.Added);
        }

        /// <summary>
        /// 创建餐饮客户-ID
        /// </summary>
        /// <returns></returns>
        public async Task<List<long>> QueryCreateRestCustomerUploadIdsAsync()
        {
            List<CustomerFbDetailEntity> fbCustomerDetailList =
                await _customerFbDetailService.GetStateEntitiesAsync(EntityState.Added);
            return fbCustomerDetailList.Select(r => r.Id).ToList();
        }

        /// <summary>
        /// 创建餐饮客户信息
        /// </summary>
        /// <returns></returns>
        public async Task<List<CustomerDetailDto>> QueryCreateFbCustomerUploadAsync()
        {
            List<CustomerFbDetailEntity> fbCustomerDetailList
                = await _customerFbDetailService.GetStateEntitiesAsync(EntityState.Added);
            // An empty list is returned instead of null, so callers can always iterate the result.
            if (fbCustomerDetailList == null || fbCustomerDetailList.Count == 0)
            {
                return new List<CustomerDetailDto>();
            }
            // Duplicate IDs are removed so that each customer is fetched only once.
            var ids = fbCustomerDetailList.Select(x => x.Id).Distinct().ToList();

            return await GetFbCustomerDetailDto(ids);
        }

        /// <summary>
        /// 创建餐饮客户上传
        /// </summary>
        /// <param name="localId"></param>
        /// <param name="remoteId"></param>
        /// <param name="customerCode"></param>
        /// <param name="chainSystem"></param>
        /// <param name="success"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        public async Task UploadFbCustomerCreateAsync(long localId, long remoteId,
            string customerCode, ChainSystemResultDto chainSystem, bool success = true, string errorMsg = null)
        {
            // The detail is loaded before the callback runs. Inside the callback only its Id,
            // Code, chain fields and state are changed before it is inserted again.
            var fbCustomerDetail = await _customerFbDetailService.GetEntityAsync(localId);
            await UpdateCustomerIdAsync(localId, remoteId, customerCode, conn =>
            {
                fbCustomerDetail.Id = remoteId;
                fbCustomerDetail.Code = customerCode;
                // This only changes fields on the entity in memory. The Insert below is what
                // writes ChainId and ChainName to the database.
                UpdateChainSystem(conn, fbCustomerDetail, chainSystem);
                // The state is set before Insert so that the new row is stored as already uploaded
                // and is not picked up again as Added.
                fbCustomerDetail.SetLocalUnchangedState(UploadedState.Uploaded);
                // The primary key changes from the local ID to the server ID, so the row cannot be
                // updated in place. The old row is deleted by localId and the entity is inserted
                // again under remoteId. Reversing these two steps would leave both rows in the
                // table.
                conn.Delete<CustomerFbDetailEntity>(localId);
                conn.Insert(fbCustomerDetail);
            }, success, errorMsg);
        }

        /// <summary>
        /// 更新餐饮客户-数量
        /// </summary>
        /// <returns></returns>
        public async Task<int> QueryUpdateRestCustomerUploadCountAsync()
        {
            return await _customerFbDetailService.GetStateCountAsync(EntityState.Modified);
        }

        /// <summary>
        /// 更新餐饮客户
        /// </summary>
        /// <returns></returns>
        public async Task<List<CustomerDetailDto>> QueryUpdateRestCustomerUploadAsync()
        {
            List<CustomerFbDetailEntity> fbCustomerDetailList =
                await _customerFbDetailService.GetStateEntitiesAsync(EntityState.Modified);
            if (fbCustomerDetailList == null || fbCustomerDetailList.Count == 0)
            {
                return new List<CustomerDetailDto>();
            }
            var ids = fbCustomerDetailList.Select(x => x.Id).Distinct().ToList();
            return await GetFbCustomerDetailDto(ids);
        }


        /// <summary>
        /// 更新餐饮客户-更新成功
        /// </summary>
        /// <param name="custometId"></param>
        /// <param name="chainSystem"></param>
        /// <returns></returns>
        public async Task UploadFbCustomerUpdateSucceedAsync(long custometId, ChainSystemResultDto chainSystem, bool success = true, string errorMsg = null)
        {
            var customerInfo = await _customerService.GetEntityAsync(custometId);
            if (customerInfo == null)
            {
                throw new CaltaRo1Exception("客户信息不存在");
            }
            // On failure only the customer row records the error. The method returns before the
            // detail lookup, so a missing detail does not throw on this path. A missing customer
            // still throws on both paths.
            if (!success)
            {
                customerInfo.SetLocalUploadFailed(errorMsg);
                await _customerService.UpdateAsync(customerInfo, false);
                return;
            }

            //更新本地数据状态
            customerInfo.SetLocalUnchangedState(UploadedState.Uploaded);
            var customerFbDetailInfo = await _customerFbDetailService.GetEntityAsync(custometId);
            if (customerFbDetailInfo == null)
            {
                throw new CaltaRo1Exception("客户详情信息不存在");
            }
            customerFbDetailInfo.SetLocalUnchangedState(UploadedState.Uploaded);
            customerFbDetailInfo.LocationChanged = false;// 客户位置采集状态立即重置
            // The chain row and both customer rows are written in one transaction, so the customer
            // and its detail change state together.
            await _dbContext.RunInTransactionAsync(conn =>
            {
                // This must run before conn.Update(customerFbDetailInfo), or the new chain fields
                // would not be saved.
                UpdateChainSystem(conn, customerFbDetailInfo, chainSystem);
                conn.Update(customerInfo);
                conn.Update(customerFbDetailInfo);
            });
        }
        /// <summary>
        /// When chainSystem is null, ChainId and ChainName keep their old values and no chain row
        /// is written. Otherwise the chain row is inserted or updated by its Id. The detail entity
        /// itself is not saved here, so the caller must Insert or Update it afterwards on the same
        /// connection.
        /// </summary>
        private void UpdateChainSystem(SQLiteConnection connection, CustomerFbDetailEntity fbCustomerDetail, ChainSystemResultDto chainSystem)
        {
            if (chainSystem != null)
            {
                fbCustomerDetail.ChainId = chainSystem.Id;
                fbCustomerDetail.ChainName = chainSystem.Name;
                var chainSystemEntity = connection.GetEntity<ChainSystemEntity>(chainSystem.Id);
                if (chainSystemEntity == null)
                {

                    chainSystemEntity = new ChainSystemEntity
                    {
                        Id = chainSystem.Id,
                        Name = chainSystem.Name,
                        Code = chainSystem.Code,
                        CompanyId = chainSystem.CompanyId,
                        Remark = chainSystem.Remark,
                        IsValid = chainSystem.IsValid
                    };
                    connection.Insert(chainSystemEntity);
                }
                else {
                    chainSystemEntity.Name = chainSystem.Name;
                    chainSystemEntity.Code = chainSystem.Code;
                    chainSystemEntity.CompanyId = chainSystem.CompanyId;
                    chainSystemEntity.Remark = chainSystem.Remark;
                    chainSystemEntity.IsValid = chainSystem.IsValid;
                    connection.Update(chainSystemEntity);
                }
            }
        }
    }
}
