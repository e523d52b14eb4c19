namespace LanvoBex.Mobile.Core.DataSync.Down
{
    /// <summary>
    /// "客户列表", "待结案客户详情", "未结案客户详情"
    /// </summary>
    public enum SyncType
    {
        CustomerList,  // 防止没有初始化数据时，需要提前初始化客户列表数据

        /// <summary>
        /// CpDetail and FbDetail match the second and third names in the summary above.
        /// </summary>
        CpDetail,

        FbDetail,

        /// <summary>
        /// selling指反向推送
        /// </summary>
        Selling,

        Activity,      // 陈列指令数据

        /// <summary>
        /// 触发：1.用户新增客户上报成功后会触发 2.有新订单审核时通过服务器推送触发更新
        /// </summary>
        CustomerDataUpdated,
        // Names the bill screens use.
        Base,
        // A sync of all the data (the "me" page then recounts its cache).
        ALL,
    }
}
