/*
 * Maps customer group ids 1 to 5 to fixed Chinese labels, with 1 and 2 sharing one; any other id
 * returns an empty string.
 */
using LanvoBex.Mobile.Data;

namespace LanvoBex.Mobile.Stores.Common
{
    public static partial class DataTransfer
    {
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
    }
}
