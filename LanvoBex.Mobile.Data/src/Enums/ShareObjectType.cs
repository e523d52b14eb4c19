namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 分享对象类型
    /// </summary>
    public enum ShareObjectType
    {
        /// <summary>
        /// 网址
        /// </summary>
        Web = 0,

        /// <summary>
        /// 小程序
        /// </summary>
        MinProgram
    }
}
