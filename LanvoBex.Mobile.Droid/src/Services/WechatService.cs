/*
 * Wraps the WXAPI SDK for sharing, login and payment, and the WWAPI SDK for WeCom sharing. Each
 * outgoing call stores its handler in PayHandler, LoginHandler or ShareHandler and sends a request
 * through one process-wide IWXAPI. Responses arrive later, when the activity passes its intent to
 * HandleIntent, and WXAPIEventHandler routes them by type to the stored handler. A new call
 * replaces the stored handler, so only the most recent pending request of each kind receives its
 * response. WeCom shares instead pass their callback along with each message through
 * WeComShareHandler.
 */
using System;
using System.Threading;
using Android.App;
using Android.Widget;
using Com.Tencent.MM.Opensdk.Modelbase;
using Com.Tencent.MM.Opensdk.Modelmsg;
using Com.Tencent.MM.Opensdk.Modelpay;
using Com.Tencent.MM.Opensdk.Openapi;
using Com.Tencent.Wework.Api;
using Com.Tencent.Wework.Api.Model;
using LanvoBex.Mobile.Core;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.WeCom;
using LanvoBex.Mobile.Data.Wechat;
using Java.Lang;

namespace LanvoBex.Mobile.Droid.Services
{
    public class WechatService : IWechatService
    {
        public const string WeComAppId = "WECOM_APP_ID";
        public const string WeComAgentId = "WECOM_AGENT_ID";
        public const string WeComSchema = "WECOM_SCHEMA";

        /// <summary>
        /// Holds the owning service so that handlers are read at response time, picking up whatever
        /// the latest call stored.
        /// </summary>
        public class WXAPIEventHandler : Java.Lang.Object, IWXAPIEventHandler
        {
            private WechatService wechatService;

            public WXAPIEventHandler(WechatService wechatService)
            {
                this.wechatService = wechatService;
            }

            /// <summary>
            /// Incoming requests are ignored; only responses are handled.
            /// </summary>
            public void OnReq(BaseReq req)
            {

            }

            public void OnResp(BaseResp resp)
            {
                // Fields common to every response are copied first, and the numeric ErrCode is
                // cast straight into WechatErrorCode.
                var wechatApiResp = new WechatApiResp
                { 
                    ErrCode = (WechatErrorCode)resp.ErrCode,
                    ErrStr = resp.ErrStr,
                    Transaction = resp.Transaction,
                    OpenId = resp.OpenId,
                };

                switch (resp.Type)
                {
                    // The cast to PayResp happens only when a pay handler is set, so a response
                    // with no listener is never inspected beyond the common fields.
                    case 5://pay
                        if (wechatService.PayHandler != null)
                        {
                            var payResp = (PayResp)resp;
                            wechatApiResp.PrepayId = payResp.PrepayId;
                            wechatApiResp.ReturnKey = payResp.ReturnKey;
                            wechatApiResp.ExtData = payResp.ExtData;

                            wechatService.PayHandler.Invoke(wechatApiResp);
                        }
                        break;
                    case 1://login
                        if (wechatService.LoginHandler != null)
                        {
                            // Login responses add the authorization code plus the state, url,
                            // language and country returned with it.
                            var sendAuthResp = (Com.Tencent.MM.Opensdk.Modelmsg.SendAuth.Resp)resp;
                            wechatApiResp.Code = sendAuthResp.Code;
                            wechatApiResp.State = sendAuthResp.State;
                            wechatApiResp.Url = sendAuthResp.Url;
                            wechatApiResp.Lang = sendAuthResp.Lang;
                            wechatApiResp.Country = sendAuthResp.Country;

                            wechatService.LoginHandler.Invoke(wechatApiResp);
                        }
                        break;
                    case 2://share
                        // Share responses carry only the common fields.
                        wechatService.ShareHandler?.Invoke(wechatApiResp);
                        break;
                }

                // Runs for every response type, even when no handler was set, and shows ErrStr or,
                // if it is null, the error code's description.
                if (wechatApiResp.ErrCode != WechatErrorCode.Success)
                {
                    Toast.MakeText(Application.Context, wechatApiResp.ErrStr ?? wechatApiResp.ErrCode.GetDescription(), ToastLength.Short).Show();
                }
            }

        }

        public WechatApiRespHandler PayHandler { get; set; }

        public WechatApiRespHandler LoginHandler { get; set; }

        public WechatApiRespHandler ShareHandler { get; set; }

        /// <summary>
        /// All access to api goes through Api under this lock, so only one IWXAPI is created and
        /// registered for the whole process.
        /// </summary>
        private static readonly object locker = new object();
        private static IWXAPI api;
        private static IWXAPI Api
        {
            get
            {

                lock (locker)
                {
                    if (api == null)
                    {
                        api = WXAPIFactory.CreateWXAPI(Application.Context, "WECHAT_APP_ID", false);

                        api.RegisterApp("WECHAT_APP_ID");
                    }

                    return api;
                }


            }
        }

        /// <summary>
        /// Packs the separate arguments into a Config and defers to the Config overload.
        /// </summary>
        public void ShareHtmlPage(string url, string title, string description, byte[] thumbnailData, Core.Services.ShareType shareType, WechatApiRespHandler shareHandler)
        {
            ShareHtmlPage(new Config { Url = url, Title = title, Description = description, ThumbnailData = thumbnailData, ShareType = shareType }, shareHandler);
        }

        public void ShareHtmlPage(Config config, WechatApiRespHandler shareHandler)
        {
            ShareHandler = shareHandler;
            // Timeline is the default; only Session selects a chat session.
            int scene = SendMessageToWX.Req.WXSceneTimeline;
            if (config.ShareType == Core.Services.ShareType.Session)
            {
                scene = SendMessageToWX.Req.WXSceneSession;
            }

            SendMessageToWX.Req req = new SendMessageToWX.Req();
            // A fresh GUID per request gives the transaction value that OnResp copies back from
            // the response.
            req.Transaction = Guid.NewGuid().ToString();
            WXMediaMessage media;

            // Mini-program shares wrap the user name and page path from MiniProgramDto, which may
            // be null. Every other object type is sent as a plain webpage link.
            if (config.ObjectType == Data.Enums.ShareObjectType.MinProgram)
            {
                //如果是小程序
                WXMiniProgramObject miniProgramObj = new WXMiniProgramObject();
                miniProgramObj.WebpageUrl = config.Url;
                //小程序原始id，左小角有个对应的小程序名字
                miniProgramObj.UserName = config.MiniProgramDto?.UserName;
                //注意分享需要的格式必须是这个链接地址格式 pages/index?s=****
                //小程序页面路径    指定跳转到特定页面
                miniProgramObj.Path = config.MiniProgramDto?.Path;
                miniProgramObj.MiniprogramType = 0;

                media = new WXMediaMessage(miniProgramObj);

            }
            else
            {
                media = new WXMediaMessage(new WXWebpageObject { WebpageUrl = config.Url });
            }

            media.Title = config.Title;

            media.Description = config.Description;

            // A null or empty thumbnail leaves ThumbData unset rather than sending a zero-length
            // image.
            if (config.ThumbnailData != null && config.ThumbnailData.Length > 0)
            {
                media.ThumbData = config.ThumbnailData;
            }

            req.Message = media;
            req.Scene = scene;
            Api.SendReq(req);
        }

        /// <summary>
        /// Sends Description as both the text body and the message description. Scene selection
        /// follows the same Session-or-Timeline rule as ShareHtmlPage.
        /// </summary>
        public void ShareTextMessage(Config config, WechatApiRespHandler shareHandler)
        {
            ShareHandler = shareHandler;

            int scene = SendMessageToWX.Req.WXSceneTimeline;
            if (config.ShareType == Core.Services.ShareType.Session)
            {
                scene = SendMessageToWX.Req.WXSceneSession;
            }

            WXTextObject textObj = new WXTextObject();
            var txt = config.Description;
            textObj.Text = txt;

            WXMediaMessage msg = new WXMediaMessage();
            msg.MediaObject = textObj;
            msg.Description = txt;

            var req = new SendMessageToWX.Req();
            req.Transaction = Guid.NewGuid().ToString();
            req.Message = msg;
            req.Scene = scene;
            Api.SendReq(req);
        }

        /// <summary>
        /// Created and registered on first use, and ExecutionAndPublication lets only one thread
        /// run this factory. Unlike Api, this instance belongs to each WechatService object.
        /// </summary>
        private Lazy<IWWAPI> _wwApi = new Lazy<IWWAPI>(() =>
        {
            var wwAPI = WWAPIFactory.CreateWWAPI(Application.Context);

            wwAPI.RegisterApp("WECOM_SCHEMA");

            return wwAPI;
        }, LazyThreadSafetyMode.ExecutionAndPublication);

        /// <summary>
        /// Text sharing takes precedence whenever IsShareTextMessage is set. Otherwise only the Web
        /// object type sends a link; any other type returns without sending anything or invoking
        /// shareHandler.
        /// </summary>
        public void ShareByWeComChat(Config config, Action<WeComApiResp> shareHandler)
        {
            void ShareToWeb()
            {
                // The link carries the app name from resources, the package name and the WeCom app
                // and agent identifiers, alongside the Config's url, title, description and
                // thumbnail.
                var webObject = new WWMediaLink()
                {
                    WebpageUrl = config.Url,
                    Title = config.Title,
                    Description = config.Description,
                    ThumbData = config.ThumbnailData,
                    AppName = Application.Context.GetString(Resource.String.app_name),
                    AppId = WeComAppId,
                    AgentId = WeComAgentId,
                    AppPkg = Application.Context.PackageName
                };

                _wwApi.Value.SendMessage(webObject, new WeComShareHandler(shareHandler));
            }

            void ShareToText()
            {


                var textObject = new WWMediaText();
                var txt = config.Description;
                textObject.Text = txt;

                textObject.AppName = Application.Context.GetString(Resource.String.app_name);
                textObject.AppId = WeComAppId;
                textObject.AgentId = WeComAgentId;
                textObject.AppPkg = Application.Context.PackageName;

                try
                {
                    // An exception from SendMessage is turned into a wwErrCodeCommon response
                    // carrying the exception message, so the caller still gets a callback.
                    _wwApi.Value.SendMessage(textObject, new WeComShareHandler(shareHandler));
                }
                catch (System.Exception e)
                {
                    var shareResp = new WeComApiResp() { ErrorCode = WeComErrorCode.wwErrCodeCommon, Message = $"企业微信文字分享失败: {e.Message}" };
                    shareHandler?.Invoke(shareResp);
                }
            }



            if (config.IsShareTextMessage)
            {
                ShareToText();
                return;
            }

            switch (config.ObjectType)
            {
                case Data.Enums.ShareObjectType.Web:
                    ShareToWeb();
                    break;
            }
        }

        public void HandleIntent(Android.Content.Intent intent)
        {
            // Entry point for responses: a new WXAPIEventHandler per intent reads the handlers
            // stored by the last share, Login or Pay call.
            Api.HandleIntent(intent, new WXAPIEventHandler(this));
        }

        public bool AppInstalled()
        {
            return Api.IsWXAppInstalled;
        }

        public bool PaySupported()
        {
            // Payment requires an installed app and a reported WXAppSupportAPI level at or above
            // the given constant. AppInstalled is checked first and short-circuits the test.
            return AppInstalled() && Api.WXAppSupportAPI >= 570425345;
        }

        public void Login(string state, WechatApiRespHandler loginResultHandler)
        {
            LoginHandler = loginResultHandler;

            // The caller's state travels with the request, and OnResp copies the response's State
            // back into WechatApiResp.
            var req = new SendAuth.Req
            {
                Scope = "snsapi_userinfo",
                State = state,
            };

            Api.SendReq(req);
        }

        public void Pay(Data.Wechat.WechatPayParams payParams, WechatApiRespHandler payResultHandler)
        {
            PayHandler = payResultHandler;

            // Each field is copied from the pay parameters; NonceString and Package map to
            // NonceStr and PackageValue.
            var req = new PayReq
            {
                AppId = payParams.AppId,
                PartnerId = payParams.PartnerId,
                PrepayId = payParams.PrepayId,
                NonceStr = payParams.NonceString,
                TimeStamp = payParams.TimeStamp,
                PackageValue = payParams.Package,
                Sign = payParams.Sign,
            };

            Api.SendReq(req);
        }


    }

    /// <summary>
    /// Adapts WWAPI responses to the caller's callback. Only WWSimpleRespMessage responses are
    /// forwarded, with ErrCode cast to WeComErrorCode; any other message type is dropped.
    /// </summary>
    public class WeComShareHandler : Java.Lang.Object, IWWAPIEventHandler
    {
        Action<Data.WeCom.WeComApiResp> ShareCallback { get; }

        public WeComShareHandler(Action<Data.WeCom.WeComApiResp> shareCallback)
        {
            ShareCallback = shareCallback;
        }

        public void HandleResp(BaseMessage p0)
        {
            if (p0 is WWSimpleRespMessage msg)
            {
                var shareResp = new WeComApiResp();
                shareResp.ErrorCode = (Data.WeCom.WeComErrorCode)msg.ErrCode;
                shareResp.Message = msg.ErrMsg;
                ShareCallback?.Invoke(shareResp);
            }

        }
    }
}
