/*
 * States of a load-more action: complete, loading, end reached, or failed.
 */
namespace LanvoBex.Mobile.Core.Views.Base
{
    public enum LoadMoreStatus
    {
        /// <summary>
        /// 加载完成
        /// </summary>
        Complete = 0,

        Loading = 1,

        End = 2,

        Fail = 3
    }
}
