/*
 * Customer classes, each with its display text.
 */
using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums
{
    public enum DalviTorClassEnum
    {
        /// <summary>
        /// 终端客户
        /// </summary>
        [Description("终端客户")]
        TerminalCust = 1,

        /// <summary>
        /// N型终端
        /// </summary>
        [Description("N型终端")]
        NTerminal = 2,
        /// <summary>
        /// NormalFb is 0 and has no Description attribute.
        /// </summary>
        NormalFb = 0,
    }
}
