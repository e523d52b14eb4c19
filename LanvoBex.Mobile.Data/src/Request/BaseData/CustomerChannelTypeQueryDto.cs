/*
 * Queries customer channel types by CustMdpId and BussLineId, both plain longs that are 0 when
 * unset.
 */
namespace LanvoBex.Mobile.Data.Request.BaseData
{
    public class CustomerChannelTypeQueryDto
    {
        #region 客户餐渠类型

        /// <summary>
        /// 映射id
        /// </summary>
        public long CustMdpId { get; set; }

        /// <summary>
        /// 业务线id
        /// </summary>
        public long BussLineId { get; set; }
        #endregion
    }
}
