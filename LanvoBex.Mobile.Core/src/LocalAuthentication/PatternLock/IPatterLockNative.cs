/*
 * Platform hook with a single reset call for the pattern lock.
 */
namespace LanvoBex.Mobile.Core.LocalAuthentication.PatternLock
{
    /// <summary>
    /// 平台定义该接口实现，用于消除屏幕录制时报错划页面的问题
    /// </summary>
    public interface IPatterLockNative
    {
        void Reset();
    }
}
