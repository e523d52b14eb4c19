/*
 * Sets up the store's SQLite database. The constructor hands DbContextBase a connection string
 * built from the path alone, so sqlite-net's default of storing DateTime values as ticks applies.
 * Initialization declares the schema by calling CreateTable<T> once per entity type on the
 * connection it is given. The calls run strictly in listed order, and the method opens no
 * transaction of its own. The heading comments only group the calls for reading.
 */
using LanvoBex.Mobile.Data.Common;
using LanvoBex.Mobile.Data.Entity;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;

namespace LanvoBex.Mobile.Stores.DbContext
{
    /// <summary>
    ///     CaltaRo1商店业务数据库上下文对象
    /// </summary>
    public sealed class AppStoreContext : DbContextBase
    {
        /// <summary>
        ///     实例化KdsA1商店业务数据库上下文对象
        /// </summary>
        /// <param name="dbPath">数据库路径（只能是完整路径）</param>
        public AppStoreContext(string dbPath)
            : base(new SQLiteConnectionString(dbPath))
        {
        }

        /// <summary>
        ///     初始化连接池时的操作
        /// </summary>
        /// <param name="connection"></param>
        protected override void Initialization(SQLiteConnection connection)
        {
            // CreateTable<T> builds the table from T's public properties and sqlite-net
            // attributes. On an existing table it only adds the columns it lacks and never drops,
            // renames or retypes one, so a renamed property leaves its old column and data behind.
            connection.CreateTable<ActivityCheckEntity>();
            connection.CreateTable<ActivityCheckPhotoEntity>();
            connection.CreateTable<ActivityDetailEntity>();
            connection.CreateTable<ActivityRennorixRoleEntity>();
            // CreateTable also issues CREATE INDEX IF NOT EXISTS for each [Indexed] declaration.
            // New indexes therefore appear on the next initialization, while indexes no longer
            // declared stay in the file.
            connection.CreateTable<BillTypeEntity>();
            connection.CreateTable<BillTypeSubEntity>();
            connection.CreateTable<BranchBusinessLineRelEntity>();
            connection.CreateTable<BranchEntity>();
            connection.CreateTable<BusinessLineEntity>();
            connection.CreateTable<ChainSystemEntity>();
            connection.CreateTable<CompanyEntity>();
            connection.CreateTable<CompanyRegionRelEntity>();
            connection.CreateTable<CustomerChannelTypeEntity>();
            connection.CreateTable<CustomerDefinedTypeEntity>();
            connection.CreateTable<CustomerIndustryCustTypeRelEntity>();
            connection.CreateTable<CustomerIndustryEntity>();
            connection.CreateTable<CustomerIndustryTypeEntity>();
            connection.CreateTable<CustomerLevelEntity>();
            connection.CreateTable<CustomerSmallTypeEntity>();
            connection.CreateTable<CustomerSystemEntity>();
            connection.CreateTable<CustomerTinyTypeEntity>();
            connection.CreateTable<CustomerTypeChannelTypeRelEntity>();
            connection.CreateTable<CustomerTypeEntity>();
            connection.CreateTable<DeliveryTypeEntity>();
            connection.CreateTable<DistributorContractEntity>();
            connection.CreateTable<DistributorEntity>();
            connection.CreateTable<DistributorReceivingCodeEntity>();
            connection.CreateTable<EmployeeEntity>();
            connection.CreateTable<LovValueEntity>();
            connection.CreateTable<MdpCustBizScopeEntity>();
            connection.CreateTable<OrgEntity>();
            connection.CreateTable<ProxyDeliveryCustomerCategoryRelEntity>();
            connection.CreateTable<ProxyDeliveryCustomerEntity>();
            connection.CreateTable<RegionEntity>();
            connection.CreateTable<SpecialChannelDistributorEntity>();
            connection.CreateTable<SpecialChannelDistributorOrgRelEntity>();
            connection.CreateTable<SsoUserEntity>();
            connection.CreateTable<SysParamEntity>();
            connection.CreateTable<WarehouseEntity>();
            connection.CreateTable<WholesaleMarketEntity>();

            // 客户
            connection.CreateTable<CustomerAddressEntity>();
            connection.CreateTable<CustomerConsumerEntity>();
            connection.CreateTable<CustomerContactEntity>();
            connection.CreateTable<CustomerCpDetailEntity>();
            connection.CreateTable<CustomerEmployeeRelEntity>();
            // sqlite-net emits no foreign key constraints, so these calls carry no ordering
            // dependency, and CustomerEntity coming after CustomerAddressEntity changes nothing.
            connection.CreateTable<CustomerEntity>();
            connection.CreateTable<CustomerFbDetailEntity>();
            connection.CreateTable<CustomerDalviTorCustomerRelEntity>();
            connection.CreateTable<CustomerPhotoEntity>();
            connection.CreateTable<CustomerSaleProdLineEntity>();
            connection.CreateTable<CustomerStdExtEntity>();
            connection.CreateTable<CustomerStdExtEmpEntity>();
            connection.CreateTable<CustomerStdContactEntity>();
            connection.CreateTable<CustomerTimelineEntity>();
            connection.CreateTable<ZalnotixCustomerRelEntity>();
            connection.CreateTable<CompanyProductEntity>();
            connection.CreateTable<ExtProdLineShipEntity>();
            connection.CreateTable<ICStockBalEntity>();
            connection.CreateTable<PriceSetCustomerRelEntity>();
            connection.CreateTable<PriceSetCustTypeRelEntity>();
            connection.CreateTable<PriceSetDetailEntity>();
            connection.CreateTable<PriceSetEntity>();
            connection.CreateTable<ProdStatisticEntity>();
            connection.CreateTable<ProductEntity>();
            connection.CreateTable<ProductLineEntity>();
            connection.CreateTable<UserProductFavoriteEntity>();
            connection.CreateTable<HistoryPriceEntity>();
            connection.CreateTable<OmsOrderRoutingEntity>();
            connection.CreateTable<RecentSedoProdEntity>();

            //订单
            connection.CreateTable<SaleOrderDraftEntity>();
            // The CreateTableResult of each call (Created or Migrated) is discarded, so nothing
            // here distinguishes a fresh database from an upgraded one.
            connection.CreateTable<SaleOrderDraftDetailEntity>();
            connection.CreateTable<SaleOrderEntity>();
            connection.CreateTable<SaleOrderDetailEntity>();
            connection.CreateTable<SaleOrderStatusLogEntity>();
            connection.CreateTable<SedoOrderDraftEntity>();
            connection.CreateTable<SedoOrderDraftDetailEntity>();
            connection.CreateTable<SedoOrderEntity>();
            connection.CreateTable<SedoOrderDetailEntity>();
            connection.CreateTable<SedoOrderStatusLogEntity>();
            connection.CreateTable<SedoStockEntity>();
            connection.CreateTable<SedoStockDetailEntity>();

            //A区
            connection.CreateTable<VisitEntity>();
            connection.CreateTable<VisitPlanScheduleEntity>();

            connection.CreateTable<SedoDetailExtEntity>();
            // An exception from any call, for example a property type sqlite-net cannot store,
            // ends the method and skips every call after it.
            connection.CreateTable<BatchDetailEntity>();

            //卖场
            connection.CreateTable<SaleStandardEntity>();
            connection.CreateTable<SaleStandardExhibitionEntity>();
            connection.CreateTable<SaleStandardInfoEntity>();
            connection.CreateTable<SaleStandardMerchandisingEntity>();
            connection.CreateTable<SaleStandardSaleskuEntity>();
            connection.CreateTable<SaleStandardShelfEntity>();
            connection.CreateTable<SaleStandardSkuEntity>();

            //问卷
            connection.CreateTable<QuestionnaireCustomerEntity>();
            // CreateTable also caches T's mapping on this connection, and later queries through
            // the same connection reuse it.
            connection.CreateTable<QuestionnaireEntity>();
            connection.CreateTable<QuestionnaireInfoEntity>();
            connection.CreateTable<QuestionnaireModuleEntity>();
            connection.CreateTable<QuestionnaireTopicCorrelationEntity>();
            connection.CreateTable<QuestionnaireTopicEntity>();
            connection.CreateTable<QuestionnaireTopicOptionEntity>();

            //地址缓存
            connection.CreateTable<RegionCacheEntity>();
            // A type gets its table from this method only if it has a call here; without one,
            // queries on it fail with "no such table" unless the table is created some other way.
            connection.CreateTable<PullRecordEntity>();
            connection.CreateTable<ResourceEntity>();

            //日志收集

            connection.CreateTable<EventEntity>();
            // Removing a call does not drop an existing table. Its rows remain in the file until,
            // for example, DropDbHelper.DropDataBase drops every user table.
            connection.CreateTable<EventPropertyEntity>();
            connection.CreateTable<ErrorEntity>();
            connection.CreateTable<ErrorPropertyEntity>();

            //承运商司机
            connection.CreateTable<DriverEntity>();

            //承运商车辆
            connection.CreateTable<CarShipEntity>();

            // 申请单
            connection.CreateTable<SedoExtEntity>();
        }
    }
}
