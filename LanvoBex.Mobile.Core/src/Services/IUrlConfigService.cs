namespace LanvoBex.Mobile.Core.Services
{
    /// <summary>
    /// URL配置服务接口
    /// </summary>
    public interface IUrlConfigService
    {
        /// <summary>
        /// 获取Vue2环境URL
        /// </summary>
        /// <returns>Vue2环境URL</returns>
        string GetVue2Url();

        /// <summary>
        /// 设置Vue2环境URL
        /// </summary>
        /// <param name="url">Vue2环境URL</param>
        void SetVue2Url(string url);

        /// <summary>
        /// 获取企业微信URL
        /// </summary>
        /// <returns>企业微信URL</returns>
        string GetWeComUrl();

        /// <summary>
        /// 设置企业微信URL
        /// </summary>
        /// <param name="url">企业微信URL</param>
        void SetWeComUrl(string url);

        /// <summary>
        /// 获取Vue3环境URL
        /// </summary>
        /// <returns>Vue3环境URL</returns>
        string GetVue3Url();

        /// <summary>
        /// 设置Vue3环境URL
        /// </summary>
        /// <param name="url">Vue3环境URL</param>
        void SetVue3Url(string url);

        /// <summary>
        /// 重置所有URL为默认值
        /// </summary>
        void ResetDebugUrls();
    }

    /// <summary>
    /// 页面方向枚举
    /// </summary>
    public enum PageOrientation
    {
        /// <summary>
        /// 未指定，跟随系统设置
        /// </summary>
        Unspecified = 0,

        /// <summary>
        /// 强制竖屏
        /// </summary>
        Portrait = 1,

        /// <summary>
        /// 强制横屏
        /// </summary>
        Landscape = 2
    }
}
