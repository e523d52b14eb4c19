/*
 * Opens the app's local SQLite database at the given file path and, in the Initialization
 * override, makes sure a table exists for each entity type the stores use, grouped by business
 * module. Each sqlite-net CreateTable call creates the table when it is missing. Otherwise it
 * compares the mapping with the existing table and adds only new columns, so running the list
 * against a database that already holds data keeps its rows.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Entity.BaseData;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;

namespace LanvoBex.Mobile.Stores.DbContext
{
    public sealed partial class AppStoreContext : DbContextBase
    {
        /// <summary>
        /// The false argument is sqlite-net's storeDateTimeAsTicks flag, so DateTime properties are
        /// written as text rather than tick counts; DropDbHelper opens the file with the same flag,
        /// and a connection opened the other way would read these date columns wrongly.
        /// </summary>
        public AppStoreContext(string dbPath) : base(new SQLiteConnectionString(dbPath, false))
        {
        }

        /// <summary>
        /// The connection comes from DbContextBase; this override only declares the schema, issuing
        /// one CreateTable per entity, and holds no rows, seed data or value migrations of its own.
        /// </summary>
        protected override void Initialization(SQLiteConnection connection)
        {
            #region 基础数据

            // The table name comes from the entity class name unless a Table attribute overrides
            // it, columns come from its public properties, and PrimaryKey, AutoIncrement and
            // Indexed attributes become the key and indexes.
            connection.CreateTable<ActivityCheckEntity>();
            connection.CreateTable<ActivityCheckPhotoEntity>();
            connection.CreateTable<ActivityDetailEntity>();
            connection.CreateTable<ActivityRennorixRoleEntity>();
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
            connection.CreateTable<CustomerSystemRelEntity>();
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
            connection.CreateTable<MdgCustomerSystemLabelEntity>();
            connection.CreateTable<OrgEntity>();
            connection.CreateTable<ProxyDeliveryCustomerCategoryRelEntity>();
            connection.CreateTable<ProxyDeliveryCustomerEntity>();
            connection.CreateTable<RegionEntity>();
            connection.CreateTable<SpecialChannelDistributorEntity>();
            connection.CreateTable<SpecialChannelDistributorOrgRelEntity>();
            connection.CreateTable<SsoUserEntity>();
            connection.CreateTable<SysParamEntity>();
            connection.CreateTable<WarehouseEntity>();
            // On an existing table, a property removed from an entity keeps its old column, and a
            // changed property type does not alter the stored column type; only columns for new
            // properties are added.
            connection.CreateTable<WholesaleMarketEntity>();
            #endregion

            #region 客户模块

            connection.CreateTable<CustomerAddressEntity>();
            connection.CreateTable<CustomerConsumerEntity>();
            connection.CreateTable<CustomerContactEntity>();
            connection.CreateTable<CustomerCpDetailEntity>();
            connection.CreateTable<CustomerEmployeeRelEntity>();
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

            #endregion

            #region 产品模块

            // Deleting a line from this list does not drop that table from devices that already
            // have it; the table and its rows remain in the file until something drops them, such
            // as DropDbHelper.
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
            connection.CreateTable<ProductCatalogClassificationEntity>();
            connection.CreateTable<ProductCatalogDetailEntity>();
            connection.CreateTable<ProductCatalogStatisticsEntity>();
            connection.CreateTable<UserProductFavoriteEntity>();
            connection.CreateTable<HistoryPriceEntity>();
            connection.CreateTable<ProductBusslineChannelTypeEntity>();

            #endregion

            #region 订单模块

            // The calls carry no ordering dependency on each other, since sqlite-net declares no
            // foreign keys between these tables, so an entity can be moved between regions freely.
            connection.CreateTable<OmsOrderRoutingEntity>();
            connection.CreateTable<RecentSedoProdEntity>();
            connection.CreateTable<SaleOrderDraftEntity>();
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
            connection.CreateTable<VisitEntity>();
            connection.CreateTable<VisitPlanScheduleEntity>();
            connection.CreateTable<SedoDetailExtEntity>();

            #endregion

            #region 销售标准

            connection.CreateTable<BatchDetailEntity>();
            connection.CreateTable<CustomerDownloadRecordEntity>();
            connection.CreateTable<SaleStandardEntity>();
            connection.CreateTable<SaleStandardExhibitionEntity>();
            connection.CreateTable<SaleStandardInfoEntity>();
            connection.CreateTable<SaleStandardMerchandisingEntity>();
            connection.CreateTable<SaleStandardSaleskuEntity>();
            connection.CreateTable<SaleStandardShelfEntity>();
            connection.CreateTable<SaleStandardSkuEntity>();

            #endregion

            #region 问卷

            connection.CreateTable<QuestionnaireCustomerEntity>();
            connection.CreateTable<QuestionnaireEntity>();
            connection.CreateTable<QuestionnaireInfoEntity>();
            connection.CreateTable<QuestionnaireModuleEntity>();
            connection.CreateTable<QuestionnaireTopicCorrelationEntity>();
            connection.CreateTable<QuestionnaireTopicEntity>();
            connection.CreateTable<QuestionnaireTopicOptionEntity>();

            #endregion

            #region 地址缓存

            connection.CreateTable<RegionCacheEntity>();

            #endregion

            #region 指令记录

            connection.CreateTable<PullRecordEntity>();

            #endregion

            #region 附件

            connection.CreateTable<ResourceEntity>();

            #endregion

            #region 事件

            // Each call reads the table's column list back from the database, so the time this
            // method takes grows with the number of entities listed.
            connection.CreateTable<EventEntity>();
            connection.CreateTable<EventPropertyEntity>();

            #endregion

            #region 错误

            // The calls run one after another with no surrounding transaction here, so if one
            // throws, the tables created before it remain and the tables after it are not created.
            connection.CreateTable<ErrorEntity>();
            connection.CreateTable<ErrorPropertyEntity>();


            #endregion

            #region 送货

            // Group boundaries are only region markers for readers; every table lives in the same
            // database file and on the same connection.
            connection.CreateTable<DriverEntity>();
            connection.CreateTable<CarShipEntity>();
            connection.CreateTable<SedoExtEntity>();

            #endregion

            #region 库存

            connection.CreateTable<StandardMarketSaleProdEntity>();
            connection.CreateTable<ProductCustomerUseFrequencyEntity>();
            connection.CreateTable<ProductCompanyUseFrequencyEntity>();
            connection.CreateTable<ProductUseFrequencyEntity>();

            #endregion


            #region 经销商与批发市场映射关系

            // The space before the parentheses is only layout; this is the same generic
            // CreateTable call as the others.
            connection.CreateTable<OrgWholesaleMarketRelationEntity > ();
            connection.CreateTable<CustomerTypeWholesaleMarketRelEntity>();
            connection.CreateTable<MaintenanceNoticeEntity>();

            #endregion

            #region 客户自定义属性

            connection.CreateTable<CustomerDefinedAttributeEntity>();
            connection.CreateTable<CustomerDefinedAttributeDetailEntity>();
            // A new entity type needs its own line here; without one, inserts or queries against
            // it fail because its table does not exist in the database file.
            connection.CreateTable<PriceSetDefinedAttributeEntity>();
            #endregion
        }
    }
}
