namespace LanvoBex.Mobile.Data.Request.Customer
{
    /// <summary>
    /// 竞品列表查询条件
    /// </summary>
    public class BaseCompetionQueryCondition
    {
        /// <summary>
        /// Ids
        /// </summary>
        public long[] Ids { get; set; }

        /// <summary>
        /// 编码或名称
        /// </summary>
        public string NameCode { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsValid { get; } = true;
    }

    /// <summary>
    /// 竞品规格查询条件
    /// </summary>
    public class CompetionSpecQueryCondition : BaseCompetionQueryCondition
    {
    }

    /// <summary>
    /// 竞品品牌查询条件
    /// </summary>
    public class CompetionBrandQueryCondition : BaseCompetionQueryCondition
    {
    }

    /// <summary>
    /// 竞品米种查询条件
    /// </summary>
    public class ComptionRiceCategoryQueryCondition : BaseCompetionQueryCondition
    {
        /// <summary>
        /// Extra relation filter for rice categories; null leaves it unset.
        /// </summary>
        public long? RelationId { get; set; }
    }
}
