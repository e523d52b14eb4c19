using LanvoBex.Mobile.Data;

namespace LanvoBex.Mobile.Stores.Common
{
    public static class DataTransfer
    {
        /// <summary>
        /// Maps a group id to its display label; ids 1 and 2 share a label and unknown ids give an
        /// empty string.
        /// </summary>
        public static string GetCustGroupName(long custGroupId)
        {
            switch (custGroupId)
            {
                case 1: return "经销商终端";
                case 2: return "经销商终端";
                case 3: return "直销客户";
                case 4: return "直销门店";
                case 5: return "分销商终端";
                default: return "";
            }

            
        }

        public static string GetOrderStatus(int orderStatusId)
        {
            // Any int is cast to the enum, including values that have no defined member.
            return ((Data.Enums.BillStatusEnum)orderStatusId).GetDescription();
        }

        public static string GetOrderSubType(long orderSubTypeId)
        {
            // 17/25 and 19/26 are two id pairs with the same labels; other ids give an empty
            // string.
            switch(orderSubTypeId)
            {
                case 17: return "正常销售";
                case 19: return "销售退货";
                case 25: return "正常销售";
                case 26: return "销售退货";
                default: return "";
            }
        }
    }
}
