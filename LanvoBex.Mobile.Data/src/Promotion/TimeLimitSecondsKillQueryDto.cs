using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Promotion
{
    /// <summary>
    /// Paged query for flash-sale promotions.
    /// </summary>
    public class TimeLimitSecondsKillQueryDto
    {
        /// <summary>
        /// 秒杀活动状态  2进行中  3未开始 4已结束
        /// </summary>
        public PromotionStatus Status { get; set; }

        /// <summary>
        /// PageNum and PageSize have no defaults and are 0 unless set, unlike SpecialQueryDto,
        /// which defaults PageSize to 10.
        /// </summary>
        public int PageNum { get; set; }

        public int PageSize { get; set; }

        /// <summary>
        /// 秒杀活动按照Id获取 为0 则取最新的1条
        /// </summary>
        public long PromotionId { get; set; }
    }
}
