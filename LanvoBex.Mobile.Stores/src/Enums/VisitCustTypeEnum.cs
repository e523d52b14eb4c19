using System.ComponentModel;

namespace LanvoBex.Mobile.Stores.Enums
{
    /// <summary>
    /// The numbers are stored as CustType in visit rows and used in query filters. Do not reorder
    /// or renumber them.
    /// </summary>
    public enum VisitCustTypeEnum
    {
        //终端客户-业务签到
        [Description("终端客户")]
        Terminal = 1,
        //公海-业务签到
        [Description("公海客户")]
        CustPool = 2,
        //子公司-业务签到
        [Description("子公司客户")]
        Subsidiary = 3,
        //N类客户-业务签到
        [Description("N型终端")]
        NCustomer=4,
        //标准客户-业务签到
        [Description("标准门店")]
        StandardCustomer =5
    }
}
