/*
 * Paging query for one promotion; PageSize defaults to 10, and PageNum is 0 unless set.
 */
namespace LanvoBex.Mobile.Data.Promotion
{
    public class SpecialQueryDto
    {
        /// <summary>
        /// 促销Id
        /// </summary>
        public long PromotionId { get; set; }
        public int PageNum { get; set; }
        public int PageSize { get; set; }=10;
    }
}
