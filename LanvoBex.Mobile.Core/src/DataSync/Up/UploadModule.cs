namespace LanvoBex.Mobile.Core.DataSync.Up
{
    /// <summary>
    /// Values come from declaration order, so inserting or reordering members changes the numeric
    /// value of every later one. Activity has no summary.
    /// </summary>
    public enum UploadModule
    {
        /// <summary>
        /// 未结案详情->创建未结案
        /// </summary>
        FbCreate,

        /// <summary>
        /// 已结案客户详情
        /// </summary>
        CpCreate,

        /// <summary>
        /// 未结案详情->信息信息
        /// </summary>
        FbUpdate,

        /// <summary>
        /// 已关案客户详情
        /// </summary>
        CpUpdate,

        /// <summary>
        /// StandardCreateActivity
        /// </summary>
        StdUpdate,

        /// <summary>
        /// 详情页提交订单
        /// </summary>
        Order,

        /// <summary>
        /// 详情页登录和登出汇总情况
        /// </summary>
        Sedo,

        /// <summary>
        /// 详情页签到和签出
        /// </summary>
        Sign,

        Activity,

        /// <summary>
        /// 标准话术提交
        /// </summary>
        SaleStandard,

        /// <summary>
        /// 问卷调查汇总情况
        /// </summary>
        Questionnaire,

        /// <summary>
        /// 上传资源
        /// </summary>
        Resource
    }
}
