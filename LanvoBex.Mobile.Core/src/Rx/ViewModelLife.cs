/*
 * Lifecycle points a view model reports: init and dispose.
 */
namespace LanvoBex.Mobile.Core.Rx
{
    public enum ViewModelLife
    {
        Init,   //对应初始化
        Dispose //对应OnDestroyCount  
    }
}
