using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Product
{
    public class PickProductCondition
    {
        /// <summary>
        /// 已选商品ID集合
        /// </summary>
        public List<long> PickedIds { get; set; }


        /// <summary>
        /// 公司ID
        /// </summary>
        public long? CompanyId { get; set; }

        /// <summary>
        /// 经销商Id
        /// </summary>
        public long? DistributorId { get; set; }

    }
}
