/*
 * Contract for platform checks of the running system, including simulator detection.
 */
namespace LanvoBex.Mobile.Core.Services.App
{
    public interface ISystemValidatorService
    {
        /// <summary>
        /// 判断是否模拟器
        /// </summary>
        bool isSimulator();

        void checkSystem();
    }
}
