using System;

namespace LanvoBex.Mobile.Data.Models.Employ
{
    /// <summary>
    /// KA KA酱油 现承 高级经理 小二 ka调味品代表
    /// </summary>
    [Flags]
    public enum EmployeeType
    {
        /// <summary>
        /// The members are bit values 1 to 16, but NotEmploy = 99 is not one bit, so combining it
        /// with others gives a mixed value.
        /// </summary>
        KaCustomer = 1,

        /// <summary>
        /// KA调味品代表
        /// </summary>
        KaCondiment = 2,

        /// <summary>
        /// 特渠
        /// </summary>
        Hotel = 4,

        /// <summary>
        /// 高级经理
        /// </summary>
        DirectManage = 8,

        /// <summary>
        /// 小二
        /// </summary>
        CondimentSDR = 16,

        /// <summary>
        /// 不作员工处理
        /// </summary>
        NotEmploy = 99
    }
}
