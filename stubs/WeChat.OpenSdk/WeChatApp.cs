// Stand-in for the WeChat app on the stand-in device: it shows what an app sends it (the share's scene, title,
// description, link or text and thumbnail size; a sign-in or a payment) on the console with the prefix [wechat] and
// as a dialog that the device's input answers (Send / Allow / Pay, or Cancel). As WeChat does, it then answers the
// app by starting the app's <package>.wxapi.WXEntryActivity with the response in the intent's extras.
using System;
using Android.App;
using Android.Content;
using Com.Tencent.MM.Opensdk.Modelbase;
using Com.Tencent.MM.Opensdk.Modelmsg;
using Com.Tencent.MM.Opensdk.Modelpay;

namespace Com.Tencent.MM.Opensdk.Openapi
{
    internal static class WeChatApp
    {
        private const string ExtraType = "_wxapi_command_type";
        private const string ExtraErrCode = "_wxapi_baseresp_errcode";
        private const string ExtraErrStr = "_wxapi_baseresp_errstr";
        private const string ExtraTransaction = "_wxapi_baseresp_transaction";
        private const string ExtraOpenId = "_wxapi_baseresp_openId";
        private const string ExtraAuthCode = "_wxapi_sendauth_resp_token";
        private const string ExtraAuthState = "_wxapi_sendauth_resp_state";
        private const string ExtraPrepayId = "_wxapi_payresp_prepayid";
        private const string ExtraPayExtData = "_wxapi_payresp_extdata";

        /// <summary>WeChat is installed on the device unless WECHAT_INSTALLED says "false".</summary>
        public static bool Installed => !string.Equals(Environment.GetEnvironmentVariable("WECHAT_INSTALLED"), "false", StringComparison.OrdinalIgnoreCase);

        /// <summary>The API level of the installed WeChat app (the SDK's pay-supporting level).</summary>
        public const int SupportApi = 0x22000001;

        /// <summary>WeChat takes a request from the app of the package: it shows it and waits for the user.</summary>
        public static bool Receive(string appPackage, string appId, BaseReq req)
        {
            string title, message, accept;
            switch (req)
            {
                case SendMessageToWX.Req share:
                    var scene = share.Scene == SendMessageToWX.Req.WXSceneSession ? "chat" : share.Scene == SendMessageToWX.Req.WXSceneTimeline ? "moments" : "favorites";
                    var media = share.Message;
                    var content = media?.MediaObject switch
                    {
                        WXWebpageObject page => "link: " + page.WebpageUrl,
                        WXTextObject text => "text: " + text.Text,
                        WXMiniProgramObject mini => "mini program: " + mini.UserName + " " + mini.Path + " (" + mini.WebpageUrl + ")",
                        _ => "nothing"
                    };
                    Console.WriteLine("[wechat] share to " + scene + ": title: " + media?.Title + " | description: " + media?.Description +
                                      " | " + content + " | thumbnail: " + (media?.ThumbData?.Length ?? 0) + " bytes");
                    title = "WeChat: share to " + scene;
                    message = (media?.Title ?? "") + "\n" + (media?.Description ?? "") + "\n" + content;
                    accept = "Send";
                    break;
                case SendAuth.Req auth:
                    Console.WriteLine("[wechat] sign in to " + appId + " (scope " + auth.Scope + ")");
                    title = "WeChat: sign in";
                    message = "Allow the app to use your WeChat account (" + auth.Scope + ")?";
                    accept = "Allow";
                    break;
                case PayReq pay:
                    Console.WriteLine("[wechat] pay order " + pay.PrepayId + " of merchant " + pay.PartnerId);
                    title = "WeChat Pay";
                    message = "Pay order " + pay.PrepayId + "?";
                    accept = "Pay";
                    break;
                default:
                    return false;
            }

            void Answer(bool accepted) => Respond(appPackage, req, accepted);
            new AlertDialog.Builder(Application.Context)
                .SetTitle(title)
                .SetMessage(message)
                .SetPositiveButton(accept, (s, e) => Answer(true))
                .SetNegativeButton("Cancel", (s, e) => Answer(false))
                .SetOnCancelListener(new CancelListener(() => Answer(false)))
                .Show();
            return true;
        }

        /// <summary>WeChat answers the app: it starts the app's wxapi.WXEntryActivity with the response.</summary>
        private static void Respond(string appPackage, BaseReq req, bool accepted)
        {
            var intent = new Intent();
            intent.PutExtra(ExtraType, req.Type);
            intent.PutExtra(ExtraErrCode, accepted ? BaseResp.ErrCodeValues.Ok : BaseResp.ErrCodeValues.UserCancel);
            if (!accepted) intent.PutExtra(ExtraErrStr, "用户取消");
            intent.PutExtra(ExtraTransaction, req.Transaction);
            intent.PutExtra(ExtraOpenId, req.OpenId);
            if (accepted && req is SendAuth.Req auth)
            {
                intent.PutExtra(ExtraAuthCode, Guid.NewGuid().ToString("N"));
                intent.PutExtra(ExtraAuthState, auth.State);
            }
            if (req is PayReq pay)
            {
                intent.PutExtra(ExtraPrepayId, pay.PrepayId);
                intent.PutExtra(ExtraPayExtData, pay.ExtData);
            }
            Console.WriteLine("[wechat] " + (accepted ? "done" : "cancelled") + ", back to " + appPackage);
            intent.SetClassName(appPackage, appPackage + ".wxapi.WXEntryActivity");
            Application.Context.StartActivity(intent);
        }

        /// <summary>The response an intent from WeChat carries, or null.</summary>
        public static BaseResp ReadResponse(Intent intent)
        {
            var type = intent?.GetIntExtra(ExtraType, 0) ?? 0;
            BaseResp resp;
            switch (type)
            {
                case ConstantsAPI.CommandSendmessageToWx:
                    resp = new SendMessageToWX.Resp();
                    break;
                case ConstantsAPI.CommandSendauth:
                    resp = new SendAuth.Resp { Code = intent.GetStringExtra(ExtraAuthCode), State = intent.GetStringExtra(ExtraAuthState) };
                    break;
                case ConstantsAPI.CommandPayByWx:
                    resp = new PayResp { PrepayId = intent.GetStringExtra(ExtraPrepayId), ExtData = intent.GetStringExtra(ExtraPayExtData) };
                    break;
                default:
                    return null;
            }
            resp.ErrCode = intent.GetIntExtra(ExtraErrCode, BaseResp.ErrCodeValues.Comm);
            resp.ErrStr = intent.GetStringExtra(ExtraErrStr);
            resp.Transaction = intent.GetStringExtra(ExtraTransaction);
            resp.OpenId = intent.GetStringExtra(ExtraOpenId);
            return resp;
        }

        private sealed class CancelListener : Java.Lang.Object, IDialogInterfaceOnCancelListener
        {
            private readonly Action _cancelled;

            public CancelListener(Action cancelled) => _cancelled = cancelled;

            public void OnCancel(IDialogInterface dialog) => _cancelled();
        }
    }
}
