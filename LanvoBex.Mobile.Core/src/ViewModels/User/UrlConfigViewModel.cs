/*
 * Lets the user view, edit, save or reset three base URLs that are stored through an
 * IUrlConfigService taken from DependencyService. On construction the stored values are read and
 * kept as a baseline, and the bound properties are filled from them, with a fixed default used
 * where a stored value is null. Save checks the entries, writes all three, shows a toast and pops
 * the page. Reset asks for confirmation, calls the service's reset, then shows the defaults and
 * stays on the page. Cancel compares the edits with the baseline and asks for confirmation only
 * when they differ.
 */
using System;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.User
{
    /// <summary>
    /// URL配置页面的ViewModel
    /// 负责管理Vue2、WeCom、Vue3三个URL的配置
    /// </summary>
    public class UrlConfigViewModel : ViewModelBase
    {
        /// <summary>
        /// Assigned in the constructor; every read and write of the three URLs goes through this
        /// service.
        /// </summary>
        private readonly IUrlConfigService _settingService;
        private string _vue2Url;
        private string _weComUrl;
        private string _vue3Url;
        /// <summary>
        /// Values as read at load time, possibly null; only LoadCurrentUrls sets them, and
        /// HasUnsavedChanges uses them as its baseline.
        /// </summary>
        private string _originalVue2Url;
        private string _originalWeComUrl;
        private string _originalVue3Url;

        public UrlConfigViewModel()
        {
            _settingService = DependencyService.Get<IUrlConfigService>();
            // Must run after _settingService is assigned, because it reads through that service.
            LoadCurrentUrls();
        }

        #region 属性

        /// <summary>
        /// Vue2 URL地址
        /// </summary>
        public string Vue2Url
        {
            get => _vue2Url;
            // SetProperty raises change notification, so bound entries refresh when load or reset
            // assigns new values.
            set => SetProperty(ref _vue2Url, value);
        }

        /// <summary>
        /// WeCom Web URL地址
        /// </summary>
        public string WeComUrl
        {
            get => _weComUrl;
            set => SetProperty(ref _weComUrl, value);
        }

        /// <summary>
        /// Vue3 URL地址
        /// </summary>
        public string Vue3Url
        {
            get => _vue3Url;
            set => SetProperty(ref _vue3Url, value);
        }

        #endregion

        #region 命令

        /// <summary>
        /// 保存配置命令
        /// </summary>
        public ICommand SaveCommand => new AsyncCommand(SaveConfigAsync);

        /// <summary>
        /// 重置配置命令
        /// </summary>
        public ICommand ResetCommand => new AsyncCommand(ResetConfigAsync);

        /// <summary>
        /// 取消命令
        /// </summary>
        public ICommand CancelCommand => new AsyncCommand(CancelAsync);

        #endregion

        #region 方法

        /// <summary>
        /// 加载当前配置的URL
        /// </summary>
        private void LoadCurrentUrls()
        {
            try
            {
                // 保存原始值用于比较
                _originalVue2Url = _settingService.GetVue2Url();
                _originalWeComUrl = _settingService.GetWeComUrl();
                _originalVue3Url = _settingService.GetVue3Url();

                // 设置当前值（未设置时显示默认值）
                Vue2Url = _originalVue2Url ?? GetDefaultVue2Url();
                WeComUrl = _originalWeComUrl ?? GetDefaultWeComWebUrl();
                Vue3Url = _originalVue3Url ?? GetDefaultVue3Url();
            }
            catch (Exception ex)
            {
                // The properties are assigned only after all three reads, so a failed read leaves
                // them null, and a later Save rejects a null Vue2Url.
                ex.Track();
                DialogService.Toast("加载URL配置失败");
            }
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        private async System.Threading.Tasks.Task SaveConfigAsync()
        {
            try
            {
                // 验证URL格式
                if (!IsValidUrl(Vue2Url))
                {
                    DialogService.Toast("Vue2地址格式不正确，请输入有效的URL");
                    return;
                }

                if (!IsValidUrl(WeComUrl))
                {
                    DialogService.Toast("WeCom地址格式不正确，请输入有效的URL");
                    return;
                }

                // Vue3Url is optional: a blank value skips validation and is saved as it is.
                if (!string.IsNullOrWhiteSpace(Vue3Url) && !IsValidUrl(Vue3Url))
                {
                    DialogService.Toast("Vue3地址格式不正确，请输入有效的URL");
                    return;
                }

                // 保存配置
                _settingService.SetVue2Url(Vue2Url);
                _settingService.SetWeComUrl(WeComUrl);
                _settingService.SetVue3Url(Vue3Url);

                DialogService.Toast("URL配置保存成功，重启应用后生效");

                // 返回上一页
                await NavigationHelper.PopPageAsync();
            }
            catch (Exception ex)
            {
                ex.Track();
                DialogService.Toast("保存URL配置失败");
            }
        }

        /// <summary>
        /// 重置配置
        /// </summary>
        private async System.Threading.Tasks.Task ResetConfigAsync()
        {
            try
            {
                // 确认重置
                var confirmed = await NavigationHelper.ShowConfirmAsync("确认重置", "确定要重置URL配置为默认值吗？");
                // If the user declines, nothing in the service or on screen changes.
                if (!confirmed)
                    return;

                // 重置为默认值
                _settingService.ResetDebugUrls();

                // 重新加载显示默认值
                Vue2Url = GetDefaultVue2Url();
                WeComUrl = GetDefaultWeComWebUrl();
                Vue3Url = GetDefaultVue3Url();

                DialogService.Toast("URL配置已重置为默认值");
            }
            catch (Exception ex)
            {
                ex.Track();
                DialogService.Toast("重置URL配置失败");
            }
        }

        /// <summary>
        /// 取消操作
        /// </summary>
        private async System.Threading.Tasks.Task CancelAsync()
        {
            try
            {
                // 检查是否有未保存的更改
                if (HasUnsavedChanges())
                {
                    var confirmed = await NavigationHelper.ShowConfirmAsync("确认取消", "有未保存的更改，确定要取消吗？");
                    if (!confirmed)
                        return;
                }

                // 返回上一页
                await NavigationHelper.PopPageAsync();
            }
            catch (Exception ex)
            {
                ex.Track();
                // 即使发生异常，也尝试返回
                await NavigationHelper.PopPageAsync();
            }
        }

        /// <summary>
        /// 检查是否有未保存的更改
        /// </summary>
        private bool HasUnsavedChanges()
        {
            // Uses the same null-to-default substitution as LoadCurrentUrls, so a page the user
            // has not touched compares equal to its baseline.
            var currentVue2 = _originalVue2Url ?? GetDefaultVue2Url();
            var currentWeCom = _originalWeComUrl ?? GetDefaultWeComWebUrl();
            var currentVue3 = _originalVue3Url ?? GetDefaultVue3Url();

            return !string.Equals(Vue2Url, currentVue2, StringComparison.OrdinalIgnoreCase) ||
                   !string.Equals(WeComUrl, currentWeCom, StringComparison.OrdinalIgnoreCase) ||
                   !string.Equals(Vue3Url, currentVue3, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 验证URL格式是否正确
        /// </summary>
        /// <param name="url">要验证的URL</param>
        /// <returns>是否为有效的URL格式</returns>
        private bool IsValidUrl(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
                return false;

            return Uri.TryCreate(url, UriKind.Absolute, out var result) &&
                   (result.Scheme == Uri.UriSchemeHttp || result.Scheme == Uri.UriSchemeHttps);
        }

        #region 默认值获取方法

        /// <summary>
        /// 获取Vue2默认URL
        /// </summary>
        private string GetDefaultVue2Url()
        {
            // All three default getters return this same literal.
            return "https://uat-portal.example";
        }

        /// <summary>
        /// 获取WeCom默认Web URL
        /// </summary>
        private string GetDefaultWeComWebUrl()
        {
            return "https://uat-portal.example";
        }

        /// <summary>
        /// 获取Vue3默认URL
        /// </summary>
        private string GetDefaultVue3Url()
        {
            return "https://uat-portal.example";
        }

        #endregion

        #endregion
    }
}
