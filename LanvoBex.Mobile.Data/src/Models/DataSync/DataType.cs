namespace LanvoBex.Mobile.Data.Models.DataSync
{
    /// <summary>
    /// Every value is implicit and counts up from Null = 0, so inserting or reordering a member
    /// shifts every value after it.
    /// </summary>
    public enum DataType
    {

        /// <summary>
        /// Null = 0 is the default and has no description.
        /// </summary>
        Null,
        /// <summary>
        /// 新增经销商客户
        /// </summary>
        FbCustomerAdd,

        /// <summary>
        /// 更新经销商客户
        /// </summary>
        FbCustomerUpdate,

        /// <summary>
        /// 新增CP客户
        /// </summary>
        CpCustomerAdd,

        /// <summary>
        /// 更新CP客户
        /// </summary>
        CpCustomerUpdate,

        /// <summary>
        /// 分支机构客户
        /// </summary>
        StdCustomerUpdate,

        /// <summary>
        /// 新建销售订单
        /// </summary>
        SaleOrderAdd,

        /// <summary>
        /// 修改销售订单
        /// </summary>
        SaleOrderUpdate,

        /// <summary>
        /// 作废销售订单
        /// </summary>
        SaleOrderAbolition,

        /// <summary>
        /// 新建sedo订单
        /// </summary>
        SedoOrderAdd,

        /// <summary>
        /// 修改sedo订单
        /// </summary>
        SedoOrderUpdate,

        /// <summary>
        /// 作废sedo订单
        /// </summary>
        SedoOrderAbolition,

        /// <summary>
        /// 签到
        /// </summary>
        VisitSignIn,

        /// <summary>
        /// 签退
        /// </summary>
        VisitSignOut,

        /// <summary>
        /// 活动
        /// </summary>
        Activity,

        /// <summary>
        /// 考核标准
        /// </summary>
        SaleStandard,
        /// <summary>
        /// 问卷
        /// </summary>
        Questionnaire,
        Customer = FbCustomerAdd,
        PartnerData = CpCustomerAdd,
        SaleOrder = SaleOrderAdd,
        SedoOrder = SedoOrderAdd,
        Visit = VisitSignIn,
        VisitOut = VisitSignOut,
        ActivityCheck = Activity,
        SaleStandardInfo = SaleStandard,
        QuestionnaireInfo = Questionnaire,
    }
}
