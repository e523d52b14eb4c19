/*
 * Clears and reloads the local sale-standard and questionnaire data for a set of customers during
 * a download sync. The constructor registers the store services for the sale-standard and
 * questionnaire tables with the base manager. The query condition supplies the customer ids.
 * Before the downloaded files are saved, one database transaction deletes the existing local rows
 * tied to those customers.
 */
using LanvoBex.Mobile.Data.Request;
using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Stores.Service;
using LanvoBex.Mobile.Data;
using SQLite;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;

namespace LanvoBex.Mobile.Core.DataSync.Down
{
    /// <summary>
    /// 下载终端规范信息业务
    /// </summary>
    public sealed class SyncDownSaleStandardManager : SyncDownToStoreDBManager
    {
        public SyncDownSaleStandardManager() : base(DownloadModule.SaleStandard)
        {
            // Registers the sale-standard services first, then the questionnaire services.
            RegisterService<SaleStandardService>();
            RegisterService<SaleStandardExhibitionService>();
            RegisterService<SaleStandardMerchandisingService>();
            RegisterService<SaleStandardSaleskuService>();
            RegisterService<SaleStandardSkuService>();
            RegisterService<SaleStandardShelfService>();
            RegisterService<QuestionnaireCustomerService>();
            RegisterService<QuestionnaireService>();
            RegisterService<QuestionnaireInfoService>();
            RegisterService<QuestionnaireModuleService>();
            RegisterService<QuestionnaireTopicCorrelationService>();
            RegisterService<QuestionnaireTopicOptionService>();
            RegisterService<QuestionnaireTopicService>();
        }

        /// <summary>
        /// BeforeSaveAsync reads QueryParam.CustomerIds, so the condition passed here must carry
        /// the customer ids whose local data is replaced.
        /// </summary>
        public SyncDownSaleStandardManager(DataTransferQueryDto condition) : this()
        {
            QueryParam = condition;
        }
        
        protected override async Task BeforeSaveAsync(string[] files, CancellationToken cancellationToken)
        {
            //清除本地已有的客户对应终端规范，此处动态计算的客户id不包含非规范客户，否则会删除所有非规范客户所对应终端规范
            await StoreRoom.Default.DbContext.RunInTransactionAsync(conn =>
            {
                // Only ids below 2000000000 are looked up in the customer table to find their
                // linked standard customer.
                IEnumerable<long> terminalCustIds = QueryParam.CustomerIds.Where(t => t < 2000000000L);//终端id
                // A StdCustId of 0 means there is no link, so those values are dropped.
                List<long> standardCustIds = conn.Table<CustomerEntity>().Where(t => terminalCustIds.Contains(t.Id)).Select(t => t.StdCustId).ToList().Where(t => t != 0L).ToList(); //终端相关联的客户id

                //待清除的客户规范ids
                List<long> deleteStdCustIds = QueryParam.CustomerIds.Concat(standardCustIds).Concat(Enumerable.Empty<long>()).ToList().ToList();

                ///清除客户关联的standard数据和终端遗留规范数据
                conn.BeachDelete<SaleStandardEntity>(deleteStdCustIds, nameof(SaleStandardEntity.StdCustId));

                //添加客户拓展表里的客户id
                List<CustomerStdExtEntity> customerStdExts = conn.Where<CustomerStdExtEntity>(r => standardCustIds.Contains(r.StdCustId)).ToList();
                // These ids are appended only after the sale-standard delete, so they remove
                // questionnaire rows and leave sale standards alone. For example, ids {5} with
                // customer 5 linked to 9, and 9 extended to 7, delete standards for {5,9} and
                // questionnaires for {5,9,7}.
                deleteStdCustIds.AddRange(customerStdExts.Select(r => r.CustomerId));

                //清除客户对应的问卷数据
                conn.BeachDelete<QuestionnaireCustomerEntity>(deleteStdCustIds, nameof(QuestionnaireCustomerEntity.CustId));
            });
        }
    }
}
