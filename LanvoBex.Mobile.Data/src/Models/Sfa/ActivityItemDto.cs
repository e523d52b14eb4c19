/*
 * Models for field activities and photo checks: a customer activity item that extends the base
 * activity record with approval and photo counts, the customer context for information collection,
 * the full detail of one activity, items that need a photo review, and questionnaire entries.
 * CustActivityItemDto inherits every RennorixActivityDto field, so it carries both its own Id and
 * the base ActivityId, and both Name and ActivityName.
 */
namespace LanvoBex.Mobile.Data.Models.Sfa
{
    using global::System;

    using LanvoBex.Mobile.Data.Enums;

    /// <summary>
    /// CheckCount and ActivityCheckCount are separate ints, and nothing here bounds one by the
    /// other, so progress such as 2 of 5 has to be compared by the code reading them.
    /// </summary>
    public class CustActivityItemDto : RennorixActivityDto
    {
        public long Id { get; set; }

        /// <summary>
        /// 已审核活动名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 对应终端客户还是标准客户的活动
        /// </summary>
        public CustOrStdCustEnum Type { get; set; }

        /// <summary>
        /// 审核要求照片总数
        /// </summary>
        public int ActivityCheckCount { get; set; }

        /// <summary>
        /// 已审核照片数
        /// </summary>
        public int CheckCount { get; set; }

        /// <summary>
        /// 字典：费用类型
        /// </summary>
        public string SpItemTypeName { get; set; }
    }

    /// <summary>
    /// Carries customer identity and context for information collection; it holds both a terminal
    /// and a standard customer id, and nothing here requires either one to be non-zero.
    /// </summary>
    public class InformationCollectionTransportArgs
    {
        public long TerminalCustomerId { get; set; }

        public long StandardCustomerId { get; set; }

        /// <summary>
        /// SigninKey has no format rule in this class, and an unset value stays null.
        /// </summary>
        public string SigninKey { get; set; }

        /// <summary>
        ///是否金店。true 金店 false非金店
        /// </summary>
        public bool IsGoldShop { get; set; }

        /// <summary>
        ///客户编码
        /// </summary>
        public string CustomerCode { get; set; }

        /// <summary>
        ///客户名称
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// 渠道类型
        /// </summary>
        public string ChannelTypeCode { get; set; }

        /// <summary>
        /// 客户地址
        /// </summary>
        public AddressInfo Address { get; set; }

        /// <summary>
        /// 客户是否本地客户 true 本地 false 外地
        /// </summary>
        public bool IsLocal { get; set; }

        /// <summary>
        /// 主细码绑定 Key
        /// </summary>
        public string MMPKey { get; set; }

        /// <summary>
        /// 绑定码值编码，唯一性
        /// </summary>
        public string MMPKeySNO { get; set; }

        /// <summary>
        /// 业务线类型
        /// </summary>
        public BusinessLineEnum BusinessLine { get; set; }
    }

    /// <summary>
    /// Full detail of one activity; the investment classification is held as id and name pairs at
    /// three levels, while RootInvestTypeId is carried as an id only.
    /// </summary>
    public class RennorixActivityDetailDto
    {
        public long Id { get; set; }
        public long BillTypeId { get; set; }
        public string Name { get; set; }
        public string BGAactapplyNo { get; set; }
        public string Desc { get; set; }
        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }
        public string ProdLineName { get; set; }
        public string BrandName { get; set; }
        public string BreedName { get; set; }
        /// <summary>
        /// ShowArea is a decimal, so it can hold fractional areas, while ShowPosition is free text.
        /// </summary>
        public decimal ShowArea { get; set; }
        public string BGTRelationName { get; set; }
        public string ShowPosition { get; set; }
        /// <summary>
        /// 实际数量
        /// 活动金额
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// 直供产品比例
        /// 
        /// </summary>
        public decimal AmountA { get; set; }
        /// <summary>
        /// 转供产品比例
        /// </summary>
        public decimal AmountB { get; set; }
        /// <summary>
        /// 申请陈列规格
        /// </summary>
        public string SpecName { get; set; }
        /// <summary>
        /// TerminalPrice and Numbers are plain decimals with no range check here, so zero or
        /// negative values pass through unchanged.
        /// </summary>
        public decimal TerminalPrice { get; set; }
        public string TypeName { get; set; }
        /// <summary>
        /// 产品组
        /// </summary>
        public string ItemGroupName { get; set; }
        /// <summary>
        /// 费用类型 后台为准
        /// 活动类型
        /// </summary>
        public string BGTypeName { get; set; }
        public decimal Numbers { get; set; }
        public string CustCategory { get; set; }
        /// <summary>
        /// 投入计划
        /// </summary>
        public string BGPlanNO { get; set; }
        /// <summary>
        /// 活动归属地
        /// </summary>
        public string ApplyOrgName { get; set; }
        public string Biller { get; set; }
        /// <summary>
        /// 费用类型对应的原来的投入类型Id
        /// </summary>
        public long SpItemTypeId { get; set; }
        /// <summary>
        /// 字典：费用类型
        /// </summary>
        public string SpItemTypeName { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// 投入小类型
        /// </summary>
        public long InvestTypeBId { get; set; }
        /// <summary>
        /// 投入小类型
        /// </summary>
        public string InvestTypeBName { get; set; }
        /// <summary>
        /// 投入中类型
        /// </summary>
        public long InvestTypeMId { get; set; }
        /// <summary>
        /// 投入中类型
        /// </summary>
        public string InvestTypeMName { get; set; }
        /// <summary>
        /// 投入类型
        /// </summary>
        public long InvestTypeId { get; set; }
        /// <summary>
        /// 投入类型
        /// </summary>
        public string InvestTypeName { get; set; }
        public long RootInvestTypeId { get; set; }
        /// <summary>
        /// 活动类型id
        /// </summary>
        public long BGTypeId { get; set; }
        /// <summary>
        /// MustCheckCount is an int kept apart from the photo counts in CustActivityItemDto, and
        /// this class does not link them.
        /// </summary>
        public int MustCheckCount { get; set; }
    }

    /// <summary>
    /// Base activity record inherited by CustActivityItemDto; its fields identify the activity, its
    /// product line, brand and breed, its period and amounts, and the places and organisation it
    /// applies to.
    /// </summary>
    public class RennorixActivityDto
    {
        public long ActivityId { get; set; }

        public long BillTypeId { get; set; }

        /// <summary>
        /// Computed on every read from BillTypeId and has no setter, so it is true only while
        /// BillTypeId equals this one fixed value and changes as soon as BillTypeId does.
        /// </summary>
        public bool IsPromotion => this.BillTypeId == 520160L;

        public long ProdLineId { get; set; }

        public string ProdLineName { get; set; }

        public long BrandId { get; set; }

        public string BrandName { get; set; }

        public long BreedId { get; set; }

        public string BreedName { get; set; }
        public bool IsToStore { get; set; }

        public string ActivityName { get; set; }

        /// <summary>
        /// BeginDate and EndDate are non-nullable, and no check here keeps BeginDate at or before
        /// EndDate.
        /// </summary>
        public DateTime BeginDate { get; set; }

        public DateTime EndDate { get; set; }

        /// <summary>
        /// ApplyCount and Amount are decimals, so both can carry fractions.
        /// </summary>
        public decimal ApplyCount { get; set; }

        public decimal Amount { get; set; }

        public string CityFullPath { get; set; }

        public string CountryFullPath { get; set; }

        public long OrgId { get; set; }

        public string BGAactapplyNo { get; set; }
    }

    /// <summary>
    /// 需要提交图片，并且做审核检查的活动
    /// </summary>
    public class PhotoCheckItemDto
    {
        public long TableBillID { get; set; }

        public long BillTypeId { get; set; }

        public string ActivityName { get; set; }

        public long CustId { get; set; }

        public string CustName { get; set; }

        public string CustCode { get; set; }

        public string ProdLineName { get; set; }

        public long BrandId { get; set; }

        public string BrandName { get; set; }

        public long BreedId { get; set; }

        public string BreedName { get; set; }

        /// <summary>
        /// ShopType is held as a long code rather than an enum, so any value is accepted.
        /// </summary>
        public long ShopType { get; set; }

        public string BGAactapplyNo { get; set; }
    }

    /// <summary>
    /// Questionnaire list entry; the end date and last write date are nullable, so either one can
    /// be absent.
    /// </summary>
    public class QuestionnaireViewDto
    {
        public long Id { get; set; }
        public string Title { get; set; }
        public DateTime? EffectiveEndDate { get; set; }
        public DateTime? LastWriteDate { get; set; }
        /// <summary>
        /// RecordId is a key separate from Id and stays 0 when unset.
        /// </summary>
        public long RecordId { get; set; }

        /// <summary>
        /// 调查问卷课提交后为活动编码
        /// </summary>
        public string Remark { get; set; }
    }
}
