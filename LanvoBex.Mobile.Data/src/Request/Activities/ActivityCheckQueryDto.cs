/*
 * Filter for activity check records; nearly every criterion is nullable so it can be left unset,
 * and further bill filters come as a list of ActivityCheckBatchQueryDto.
 */
using LanvoBex.Mobile.Data.Enums;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Activities
{
    public class ActivityCheckQueryDto
    {
        public List<long> Ids { get; set; }
        public int? ShopType { get; set; }
        public long? BillTypeID { get; set; }
        public long? TableBillID { get; set; }
        public bool? IsCount { get; set; }
        public long? ShopID { get; set; }
        public long? StandardShopID { get; set; }
        public int? CountType { get; set; }
        public bool? IsActivityShow { get; set; }
        public ActivityCheckTypeEnum? CheckType { get; set; }
        public ActivityCheckStatusEnum? ActivityCheckStatus { get; set; }
        public List<ActivityCheckBatchQueryDto> ActivityCheckBatchQueryDtos { get; set; }
        public bool? IsNotNeedPhoto { get; set; }
        /// <summary>
        /// Not nullable, so it always has a value and is 0 when the caller sets nothing.
        /// </summary>
        public long UserCompanyId { get; set; }
    }
}
