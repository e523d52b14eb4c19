/*
 * Performs one-time setup of the image-loading and dialog libraries behind a lazily created
 * singleton. Init creates the single instance under double-checked locking, and the private
 * constructor does the work. It gives FFImageLoading an HttpClient that decompresses gzip and
 * deflate, uses the system default proxy and follows redirects. It then sets Chinese default
 * button and title texts for Acr.UserDialogs alerts, confirms, progress dialogs and prompts.
 * Current stays null until Init has run, and later Init calls do nothing.
 */
using System.Net;
using System.Net.Http;

using Acr.UserDialogs;
using FFImageLoading;

namespace LanvoBex.Mobile.Component
{
    /// <summary>
    /// 类似SuaviSforms初始化过程
    /// </summary>
    public class KxForms
    {
        /// <summary>
        /// Marked volatile so a thread that sees the field non-null outside the lock also sees the
        /// fully constructed instance.
        /// </summary>
        private volatile static KxForms _instance;
        public static void Init()
        {
            // 确保线程安全
            if (_instance == null)
            {
                lock (typeof(KxForms))
                {
                    if (_instance == null)
                    {
                        _instance = new KxForms();
                    }
                }
            }
        }
        public static KxForms Current => _instance;

        private KxForms()
        {
            InitForms();
        }

        private void InitForms()
        {
            InitFFImage();
            InitUserDialogs();
        }

        /// <summary>
        /// 初始化图片服务
        /// </summary>
        private void InitFFImage()
        {
            ImageService.Instance.Initialize(new FFImageLoading.Config.Configuration
            {
                HttpClient = new HttpClient(new HttpClientHandler
                {
                    AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate,
                    Proxy = WebRequest.DefaultWebProxy,
                    AllowAutoRedirect = true
                })
            });
        }

        /// <summary>
        /// 初始化弹出窗口
        /// </summary>
        private void InitUserDialogs()
        {
            // alert
            AlertConfig.DefaultOkText = "好的";
            // confirm
            ConfirmConfig.DefaultYes = "是";
            ConfirmConfig.DefaultNo = "否";
            ConfirmConfig.DefaultOkText = "确认";
            ConfirmConfig.DefaultCancelText = "取消";
            // progress
            ProgressDialogConfig.DefaultCancelText = "取消";
            ProgressDialogConfig.DefaultTitle = "请稍候";
            // prompt
            PromptConfig.DefaultOkText = "确认";
            PromptConfig.DefaultCancelText = "取消";
        }
    }
}
