/*
 * Turns numeric bill status and order subtype ids into Chinese display text: status goes through
 * the BillStatusEnum description, and subtype through a fixed lookup.
 */
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Stores.Common
{
    /// <summary>
    /// 数据转换
    /// </summary>
    public static partial class DataTransfer
    {

        /// <summary>
        /// 获取单据状态
        /// </summary>
        /// <param name="orderStatusId"></param>
        /// <returns></returns>
        public static string GetOrderStatus(int orderStatusId)
        {
            // Zero is treated as no status and gets the unknown label instead of an enum cast.
            if (orderStatusId == 0)
            {
                return "未知";
            }
            else
            {
                var enumObj = (BillStatusEnum)orderStatusId;
                return enumObj.GetDescription();
            }
        }




        /// <summary>
        /// 获取单据订单类型
        /// </summary>
        /// <param name="orderSubTypeId"></param>
        public static string GetOrderSubType(long orderSubTypeId)
        {
            // Ids come in pairs that share a label, e.g. 17 and 25 both map to normal sale; any
            // unmatched id gives an empty string.
            return orderSubTypeId switch
            {
                17 => "正常销售",
                19 => "销售退货",
                25 => "正常销售",
                26 => "销售退货",
                22 => "销售调价调高",
                23 => "销售调价调低",
                _ => ""
            };

        }

    }
}
