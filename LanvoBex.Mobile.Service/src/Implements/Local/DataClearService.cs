/*
 * Empties the local SQLite store of sales and transfer orders, customer and visit data, sales
 * standards, questionnaires, product catalog results, pull records and maintenance notices in one
 * call. The single method passes one action to the shared StoreRoom.Default database context,
 * which runs it as a transaction. Each step inside that action empties one entity table.
 */
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Entity.BaseData;
using LanvoBex.Mobile.Stores.Extensions;
using SQLite;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Implements.Local
{
    /// <summary>
    /// Has no fields, so instances hold no state, and every call works on the shared
    /// StoreRoom.Default context.
    /// </summary>
    public class DataClearService : IDataClearService
    {
        /// <summary>
        /// The returned task is the transaction task itself. It completes only after every table
        /// below has been emptied, and an exception from any delete surfaces when the caller awaits
        /// it.
        /// </summary>
        public Task ClearDataAsync()
        {
            // All deletes run in one transaction, so if any DeleteAll throws, the whole batch is
            // rolled back instead of leaving some tables emptied and others not.
            return StoreRoom.Default.DbContext.RunInTransactionAsync(conn =>
            {
                // In the sales and transfer blocks, detail and draft-detail rows are deleted
                // before the header rows they belong to. The DeleteAll overload that takes a bool
                // comes from the stores' extension methods, and every call here passes true.
                conn.DeleteAll<SaleOrderDetailEntity>(true);//销售订单明细
                conn.DeleteAll<SaleOrderDraftDetailEntity>(true);//销售订单草稿明细
                conn.DeleteAll<SaleOrderDraftEntity>(true);//销售订单草稿表
                conn.DeleteAll<SaleOrderEntity>(true);//销售订单
                conn.DeleteAll<SaleOrderStatusLogEntity>(true);//销售订单状态日志
                conn.DeleteAll<SedoOrderDetailEntity>(true);//调拨单明细
                conn.DeleteAll<SedoOrderDraftDetailEntity>(true);//调拨订单草稿明细表
                conn.DeleteAll<SedoOrderDraftEntity>(true);//调拨单草稿
                conn.DeleteAll<SedoOrderEntity>(true);//调拨单头
                conn.DeleteAll<OmsOrderRoutingEntity>(true);//订单流
                conn.DeleteAll<SedoOrderStatusLogEntity>(true);//调拨单状态日志

                // Most customer-related tables, including visits and visit activity results, are
                // emptied before CustomerEntity itself.
                conn.DeleteAll<VisitEntity>(true);//拜访记录
                conn.DeleteAll<CustomerAddressEntity>(true);//终端收货地址
                conn.DeleteAll<CustomerConsumerEntity>(true);//渠道终端关联消费者
                conn.DeleteAll<CustomerContactEntity>(true);//联系人
                conn.DeleteAll<CustomerCpDetailEntity>(true);//联盟关系明细表
                conn.DeleteAll<CustomerStdExtEntity>(true);//终端执行标准
                conn.DeleteAll<CustomerStdExtEmpEntity>(true);//终端执行标准人员
                conn.DeleteAll<CustomerStdContactEntity>(true);//客户人员搜索
                conn.DeleteAll<CustomerEmployeeRelEntity>(true);//客户人员关系表
                conn.DeleteAll<CustomerFbDetailEntity>(true);//绩效方案明细表
                conn.DeleteAll<CustomerDalviTorCustomerRelEntity>(true);//渠道与渠道关系表
                conn.DeleteAll<CustomerPhotoEntity>(true);//客户照片
                conn.DeleteAll<CustomerSaleProdLineEntity>(true);//销售单品线明细表
                conn.DeleteAll<CustomerTimelineEntity>(true);//终端动态
                conn.DeleteAll<ActivityCheckEntity>(true);//拜访活动检核结果
                conn.DeleteAll<ActivityCheckPhotoEntity>(true);//拜访活动检核图片
                conn.DeleteAll<ActivityDetailEntity>(true);//拜访活动明细结果
                conn.DeleteAll<ActivityRennorixRoleEntity>(true);//活动客户端类型与K3客户类型关系表
                conn.DeleteAll<CustomerEntity>(true);//客户
                conn.DeleteAll<VisitPlanScheduleEntity>(true);//月拜访程序安排表

                conn.DeleteAll<SaleStandardInfoEntity>(true);//执行标准
                conn.DeleteAll<SaleStandardEntity>(true);
                conn.DeleteAll<SaleStandardExhibitionEntity>(true);
                conn.DeleteAll<SaleStandardMerchandisingEntity>(true);
                conn.DeleteAll<SaleStandardSaleskuEntity>(true);
                conn.DeleteAll<SaleStandardShelfEntity>(true);
                conn.DeleteAll<SaleStandardSkuEntity>(true);

                conn.DeleteAll<QuestionnaireCustomerEntity>(true);//问卷表
                conn.DeleteAll<QuestionnaireEntity>(true);
                conn.DeleteAll<QuestionnaireInfoEntity>(true);
                conn.DeleteAll<QuestionnaireModuleEntity>(true);
                conn.DeleteAll<QuestionnaireTopicCorrelationEntity>(true);
                conn.DeleteAll<QuestionnaireTopicEntity>(true);
                conn.DeleteAll<QuestionnaireTopicOptionEntity>(true);

                // Pull records are emptied in the same transaction as the data above, so both are
                // cleared together or not at all.
                conn.DeleteAll<PullRecordEntity>(true);//拉取记录表
                conn.DeleteAll<StandardMarketSaleProdEntity>(true);//执行标准主渠道可销售SKU表
                conn.DeleteAll<ProductCatalogClassificationEntity>(true);//商品目录分类结果表
                conn.DeleteAll<ProductCatalogDetailEntity>(true);//商品明细表
                conn.DeleteAll<ProductCatalogStatisticsEntity>(true);//可拨货统计表
                conn.DeleteAll<MaintenanceNoticeEntity>(true);//系统维护提示表
            }); 
        }
    }
}
