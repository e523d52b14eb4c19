/*
 * App update hooks: download directory, APK install and app store launch.
 */
namespace LanvoBex.Mobile.Core.Services
{
    public interface IUpdateService
    {
       public string DowloadDir { get; }

        void InstallAPK(string apk);

        bool GoToAppStore(string openUrl);
   }
}
