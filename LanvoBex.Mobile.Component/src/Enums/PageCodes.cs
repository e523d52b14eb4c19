namespace LanvoBex.Mobile.Component.Enums
{
    /// <summary>
    /// 模块编码：权限树的第一级（首页、内容、客户、单据、我的）
    /// </summary>
    public static class MoudleCodes
    {
        public static readonly FunctionalCodes Home = (FunctionalCodes)"AppHome";
        public static readonly FunctionalCodes Content = (FunctionalCodes)"AppContent";
        public static readonly FunctionalCodes Customer = (FunctionalCodes)"AppCustomer";
        public static readonly FunctionalCodes Bill = (FunctionalCodes)"AppBill";
        public static readonly FunctionalCodes Mine = (FunctionalCodes)"AppMine";
    }

    /// <summary>
    /// 客户列表页面编码
    /// </summary>
    public static class CustomerPageCodes
    {
        public static readonly FunctionalCodes Goods = (FunctionalCodes)"AppCpCustomerList";
        public static readonly FunctionalCodes Terminal = (FunctionalCodes)"AppFbCustomerList";
        public static readonly FunctionalCodes NTerminal = (FunctionalCodes)"AppNCustomerList";
        public static readonly FunctionalCodes HighSeas = (FunctionalCodes)"AppCustomerPool";
        public static readonly FunctionalCodes Subsidiary = (FunctionalCodes)"AppSubsidiaryCustomerList";
        public static readonly FunctionalCodes KA = (FunctionalCodes)"AppKaCustomerList";
        public static readonly FunctionalCodes Potential = (FunctionalCodes)"AppPotentialCustomerList";
    }

    /// <summary>
    /// 商超客户列表功能编码
    /// </summary>
    public static class GoodsCustomerPageCodes
    {
        public static readonly FunctionalCodes CreateEnable = (FunctionalCodes)"AppCpCustomerAdd";
    }

    /// <summary>
    /// 终端客户列表功能编码
    /// </summary>
    public static class TermianlCustomerPageFunctionCodes
    {
        public static readonly FunctionalCodes CreateEnable = (FunctionalCodes)"AppFbCustomerAdd";
    }

    /// <summary>
    /// N型终端客户列表功能编码
    /// </summary>
    public static class DalviTorTerminalPageFunctionCodes
    {
        public static readonly FunctionalCodes CreateEnable = (FunctionalCodes)"AppNCustomerAdd";
    }

    /// <summary>
    /// 首页编码：快捷导航分组及其中的功能
    /// </summary>
    public static class HomPageCodes
    {
        public static readonly FunctionalCodes QuickNavi = (FunctionalCodes)"AppNavigation";

        public static class QuickFunctions
        {
            public static readonly FunctionalCodes AppVisitQuery = (FunctionalCodes)"AppVisitQuery";
            public static readonly FunctionalCodes AppReceivableQuery = (FunctionalCodes)"AppReceivableQuery";
            public static readonly FunctionalCodes AppPerformanceBoard = (FunctionalCodes)"AppPerformanceBoard";
            public static readonly FunctionalCodes AppFcMall = (FunctionalCodes)"AppFcMall";
            public static readonly FunctionalCodes AppReceiveMoneyCode = (FunctionalCodes)"AppReceiveMoneyCode";
            public static readonly FunctionalCodes AppQuickOrder = (FunctionalCodes)"AppQuickOrder";
            public static readonly FunctionalCodes AppPhotoCheck = (FunctionalCodes)"AppPhotoCheck";
            public static readonly FunctionalCodes AppPromotion = (FunctionalCodes)"AppPromotion";
            public static readonly FunctionalCodes AppInfoGather = (FunctionalCodes)"AppInfoGather";
            public static readonly FunctionalCodes AppVansaleStockTransfer = (FunctionalCodes)"AppVansaleStockTransfer";
            public static readonly FunctionalCodes AppStockQuery = (FunctionalCodes)"AppStockQuery";
            public static readonly FunctionalCodes AppPriceApproval = (FunctionalCodes)"AppPriceApproval";
            public static readonly FunctionalCodes AppVisitPlan = (FunctionalCodes)"AppVisitPlan";
            public static readonly FunctionalCodes AppEmpSales = (FunctionalCodes)"AppEmpSales";
            public static readonly FunctionalCodes AppBusinessAnalysis = (FunctionalCodes)"AppBusinessAnalysis";
            public static readonly FunctionalCodes AppCateringFuture = (FunctionalCodes)"AppCateringFuture";
            public static readonly FunctionalCodes AppShopReview = (FunctionalCodes)"AppShopReview";
            public static readonly FunctionalCodes AppManagementAnalysis = (FunctionalCodes)"AppManagementAnalysis";
            public static readonly FunctionalCodes AppCompass = (FunctionalCodes)"AppCompass";
            public static readonly FunctionalCodes AppCoupon = (FunctionalCodes)"AppCoupon";
        }
    }
}
