/*
 * Holds extra sale order flags that the create, edit and mobile order DTOs each embed as
 * SaleOrderExt: gift participation, promotion activation and a price approval status.
 */
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.SaleOrder
{
    public class SaleOrderExtDto
    {

        /// <summary>
        /// 是否参与赠品
        /// </summary>
        public bool IsJoinGift { get; set; }
        /// <summary>
        /// 是否满足活动激活条件
        /// </summary>
        public bool IsActivationPromotion { get; set; }

        /// <summary>
        /// 价格审批状态
        /// </summary>
        public PriceApprovalStatus PriceApprovalStatus { get; set; }

    }
}
