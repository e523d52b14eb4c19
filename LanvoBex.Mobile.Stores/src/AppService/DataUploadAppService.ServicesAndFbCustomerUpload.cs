/*
 * Handles local bookkeeping after food-and-beverage customer records are uploaded. It counts
 * detail rows still in Added or Modified state, and once the server answers it marks the local
 * customer and detail rows as uploaded or failed. The constructor builds each per-entity service
 * over the one DbContextBase it receives. For a created customer, the detail row is re-keyed to
 * the server id inside the callback given to UpdateCustomerIdAsync. For an updated customer, the
 * customer and detail rows are written in one transaction. Both paths pass the server's chain
 * system to UpdateChainSystem, which copies it onto the detail and inserts or refreshes the local
 * chain row.
 */
using FluentValidation;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.Interface.Visit;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.AppService
{
	public partial class DataUploadAppService
	{
        /// <summary>
        /// 客户信息仓储
        /// </summary>
        private readonly CustomerService _customerService;

        /// <summary>
        /// 客户详情信息
        /// </summary>
        private readonly ICustomerCpDetailService _customerCpDetailService;


        /// <summary>
        /// 客户人员关联关系
        /// </summary>
        private readonly ICustomerEmployeeRelService _customerEmployeeRelService;

        /// <summary>
        /// 客户照片
        /// </summary>
        private readonly ICustomerPhotoService _customerPhotoService;

        /// <summary>
        /// 访店计划
        /// </summary>
        private readonly IVisitService _visitService;

        /// <summary>
        /// 客户详情-餐饮
        /// </summary>
        private readonly ICustomerFbDetailService _customerFbDetailService;

        /// <summary>
        /// 店内检查
        /// </summary>
        private readonly IActivityCheckService _activityCheckService;

        /// <summary>
        /// 店内检查照片
        /// </summary>
        private readonly IActivityCheckPhotoService _activityCheckPhotoService;

        /// <summary>
        /// 批发销售单
        /// </summary>
        private readonly ISaleOrderService _saleOrderService;

        /// <summary>
        /// 批发销售单明细
        /// </summary>
        private readonly ISaleOrderDetailService _saleOrderDetailService;


        /// <summary>
        /// 配送销售单
        /// </summary>
        private readonly ISedoOrderService _sedoOrderService;

        /// <summary>
        /// 配送销售单明细
        /// </summary>
        private readonly ISedoOrderDetailService _sedoDetlService;

        /// <summary>
        /// 达标单
        /// </summary>
        private readonly SaleStandardInfoService _saleStandardInfoService;

        /// <summary>
        /// 问卷调查单
        /// </summary>
        private readonly QuestionnaireInfoService _questionnaireInfoService;

        /// <summary>
        /// 上下文
        /// </summary>
        private readonly DbContextBase _dbContext;

        /// <summary>
        /// 库存余额
        /// </summary>
        private readonly ICStockBalService _icStockBalService;

        /// <summary>
        /// 检查资源
        /// </summary>
        private readonly ResourceService _resourceService;

        /// <summary>
        /// 配送销售商品详情
        /// </summary>
        private readonly SedoDetailExtAppService _sedoDetailExtAppService;

        /// <summary>
        /// 批次明细
        /// </summary>
        private readonly BatchDetailAppService _batchDetailAppService;
        /// <summary>
        /// 配送销售单扩展
        /// </summary>
		private readonly SedoExtAppService _sedoExtAppService;

        /// <summary>
        /// Every per-entity service below wraps the same dbContext argument, which is also kept in
        /// _dbContext for the transaction in UploadFbCustomerUpdateSucceedAsync.
        /// </summary>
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
            // These three are resolved from StoreRoom.Default rather than being constructed with
            // the dbContext argument.
            _sedoDetailExtAppService = StoreRoom.Default.GetService<SedoDetailExtAppService>();
            _batchDetailAppService = StoreRoom.Default.GetService<BatchDetailAppService>();
            _sedoExtAppService = StoreRoom.Default.GetService<SedoExtAppService>();
            _dbContext = dbContext;
        }
        #region 客户信息上报
        #region 创建客户

        /// <summary>
        /// 查询创建的餐饮客户数量
        /// </summary>
        /// <returns></returns>
        public async Task<int> QueryCreateRestCustomerUploadCountAsync()
        {
            // Counts detail rows in the Added state. A successful create upload re-inserts the row
            // as unchanged, so it drops out of this count.
            return await _customerFbDetailService.GetStateCountAsync(EntityState.Added);
        }

        /// <summary>
        /// 上报成功
        /// </summary>
        /// <param name="localId">客户Id</param>
        /// <param name="remoteId">服务器Id</param>
        /// <param name="success">是否成功</param>
        /// <param name="errorMsg">错误信息</param>
        /// <returns></returns>
        public async Task UploadFbCustomerCreateAsync(long localId, long remoteId, string customerCode, ChainSystemResultDto chainSystem, bool success = true, string errorMsg = null)
        {
            // The row is read before the callback runs, so it still carries localId as its key.
            // The callback assumes that a detail row exists under localId.
            var fbCustomerDetail = await _customerFbDetailService.GetEntityAsync(localId);
            // The lambda works on the connection supplied by UpdateCustomerIdAsync, and the
            // success flag and error message are passed on with it.
            await UpdateCustomerIdAsync(localId, remoteId, customerCode, (connection) =>
            {
                // Changing Id in memory does not move the stored row. The callback therefore
                // deletes the row under localId and inserts the entity again under the new key.
                // For example, local row 5 answered by server id 1200 ends up as row 1200, and row
                // 5 is gone.
                fbCustomerDetail.Id = remoteId;
                fbCustomerDetail.Code = customerCode;
                UpdateChainSystem(connection, fbCustomerDetail, chainSystem);
                // The state is set before the insert, so the new row is stored already uploaded
                // and unchanged.
                fbCustomerDetail.SetLocalUnchangedState(UploadedState.Uploaded);
                connection.Delete<CustomerFbDetailEntity>(localId);
                connection.Insert(fbCustomerDetail);
            }, success, errorMsg);
               
        }
        #endregion

        #region 修改客户
        /// <summary>
        /// 查询更新的餐饮客户数量
        /// </summary>
        /// <returns></returns>
        public async Task<int> QueryUpdateRestCustomerUploadCountAsync()
        {
            // Counts detail rows in the Modified state, meaning edits that have not yet been
            // confirmed by a successful update upload.
            return await _customerFbDetailService.GetStateCountAsync(EntityState.Modified);
        }

        /// <summary>
        /// 上传成功
        /// </summary>
        /// <param name="custometId"></param>
        /// <param name="success">是否成功</param>
        /// <param name="errorMsg">错误信息</param>
        /// <returns></returns>
        public async Task UploadFbCustomerUpdateSucceedAsync(long custometId, ChainSystemResultDto chainSystem, bool success = true, string errorMsg = null)
        {
            // The customer row must exist before either outcome is recorded. A missing row throws
            // before anything is written.
            var customerInfo = await _customerService.GetEntityAsync(custometId);
            if (customerInfo == null)
            {
                throw new CaltaRo1Exception("客户信息不存在");
            }
            // On failure, only the customer row is marked failed and saved. The detail row and the
            // chain data are left unchanged, so the detail keeps its Modified state.
            if (!success)
            {
                customerInfo.SetLocalUploadFailed(errorMsg);
                await _customerService.UpdateAsync(customerInfo, false);
                return;
            }
            // This change is only in memory until the transaction below runs. If the detail lookup
            // throws, the customer row is not saved.
            customerInfo.SetLocalUnchangedState(UploadedState.Uploaded);
            var customerFbDetailInfo = await _customerFbDetailService.GetEntityAsync(custometId);
            if (customerFbDetailInfo == null)
            {
                throw new CaltaRo1Exception("客户详情信息不存在");
            }
            customerFbDetailInfo.SetLocalUnchangedState(UploadedState.Uploaded);
            // The location flag is cleared together with the uploaded state, so after a successful
            // sync the detail starts with the flag reset.
            customerFbDetailInfo.LocationChanged = false;
            // The chain-system write and both row updates run inside one RunInTransactionAsync
            // call on the shared context.
            await _dbContext.RunInTransactionAsync((conn) =>
            {
                UpdateChainSystem(conn, customerFbDetailInfo, chainSystem);
                conn.Update(customerInfo);
                conn.Update(customerFbDetailInfo);
            });
        }

        /// <summary>
        /// Copies the server's chain id and name onto the detail in memory but does not save the
        /// detail itself. Callers must call this before they insert or update the detail. A null
        /// chainSystem leaves the detail's chain fields and the chain table untouched.
        /// </summary>
        private void UpdateChainSystem(SQLite.SQLiteConnection connection, CustomerFbDetailEntity fbCustomerDetail, ChainSystemResultDto chainSystem)
        {
            if (chainSystem!=null)
            {
                fbCustomerDetail.ChainId = chainSystem.Id;
                fbCustomerDetail.ChainName = chainSystem.Name;
                // Looks up the chain by id and inserts a new row if none exists. Otherwise it
                // overwrites Name, Code, CompanyId, Remark and IsValid on the existing row. For
                // example, chain id 7 already stored with an old name is updated in place, and its
                // Id is not changed.
                var chainInfo = connection.GetEntity<ChainSystemEntity>(chainSystem.Id);
                if (chainInfo == null)
                {
                    chainInfo = new ChainSystemEntity
                    {
                        Id = chainSystem.Id,
                        Name = chainSystem.Name,
                        Code = chainSystem.Code,
                        CompanyId = chainSystem.CompanyId,
                        Remark = chainSystem.Remark,
                        IsValid = chainSystem.IsValid
                    };
                    connection.Insert(chainInfo);
                }
                else
                {
                    chainInfo.Name = chainSystem.Name;
                    chainInfo.Code = chainSystem.Code;
                    chainInfo.CompanyId = chainSystem.CompanyId;
                    chainInfo.Remark = chainSystem.Remark;
                    chainInfo.IsValid = chainSystem.IsValid;
                    connection.Update(chainInfo);
                }
            }

        }

        #endregion


        #endregion
    }
}
