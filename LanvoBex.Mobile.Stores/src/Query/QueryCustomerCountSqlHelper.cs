using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Stores.Query
{
    /// <summary>
    /// 客户数量统计 SQL
    /// </summary>
    public static class QueryCustomerCountSqlHelper
    {
        /// <summary>
        /// 按业务线与客户标签统计客户数，参数依次为业务线 Id、标签值
        /// </summary>
        public static string GetStatusCountSql(CustomerLabelState state)
            => "select count(*) from customer where BussLineId=? and CustomerLable=?";
    }
}
