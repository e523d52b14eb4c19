/*
 * Upload states numbered 0 to 3 in declared order: pending, start, completed, failed.
 */
using LanvoBex.Mobile.Core.DataSync.Up;

namespace LanvoBex.Mobile.Core.DataSync.Costant
{
    /// <summary>
    /// 上传结果，pending成功开始会被修改成start；success会将 completed，发送广播UploadReceiver处理success  
    /// </summary>
    public enum UploadAction
    {
        Pending,
        Start,
        Completed,
        Failed
    }
}
