// Stand-in for the Java side of the WeCom SDK (com.tencent.wework.api), which is absent: the bodies of the Java
// methods the app reaches through this binding (WWAPIFactory.createWWAPI, WWAPIImpl.registerApp / isWWAppInstalled /
// sendMessage), registered with the stand-in JNI layer (Java.Interop.JavaSide), and the WeCom app on the stand-in
// device: it shows a message sent to it on the console with the prefix [wecom] and as a dialog that the device's
// input answers (Send or Cancel), and answers the sender's handler with a WWSimpleRespMessage whose ErrCode is 1 on
// success and 2 on failure (the codes the app's callers read).
using System;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Content;
using Android.Runtime;
using Com.Tencent.Wework.Api.Model;
using Java.Interop;

namespace Com.Tencent.Wework.Api
{
    internal static class WeComApp
    {
        internal const int ErrOk = 1;
        internal const int ErrFail = 2;

        /// <summary>WeCom is installed on the device unless WECOM_INSTALLED says "false".</summary>
        private static bool Installed => !string.Equals(Environment.GetEnvironmentVariable("WECOM_INSTALLED"), "false", StringComparison.OrdinalIgnoreCase);

        private static readonly ConditionalWeakTable<object, string> Schemas = new ConditionalWeakTable<object, string>();

        [ModuleInitializer]
        internal static void RegisterJavaSide()
        {
            JavaSide.Register("com/tencent/wework/api/WWAPIFactory", "createWWAPI.(Landroid/content/Context;)Lcom/tencent/wework/api/IWWAPI;",
                (self, args) => new WWAPI((Context)args[0]));
            JavaSide.Register("com/tencent/wework/api/WWAPIImpl", "registerApp.(Ljava/lang/String;)Z", (self, args) =>
            {
                Schemas.AddOrUpdate(self, (string)args[0]);
                return Installed;
            });
            JavaSide.Register("com/tencent/wework/api/WWAPIImpl", "isWWAppInstalled.()Z", (self, args) => Installed);
            JavaSide.Register("com/tencent/wework/api/WWAPIImpl",
                "sendMessage.(Lcom/tencent/wework/api/model/BaseMessage;Lcom/tencent/wework/api/IWWAPIEventHandler;)Z",
                (self, args) => Send(self, (BaseMessage)args[0], (IWWAPIEventHandler)args[1]));
        }

        /// <summary>The WeCom app takes a message: it shows it and, once the user answers, tells the handler.</summary>
        private static bool Send(object api, BaseMessage message, IWWAPIEventHandler handler)
        {
            if (!Installed || message == null || !message.CheckArgs()) return false;
            string content;
            switch (message)
            {
                case WWMediaLink link:
                    content = "link: " + link.WebpageUrl + " | title: " + link.Title + " | description: " + link.Description +
                              " | thumbnail: " + (link.ThumbData?.Count ?? 0) + " bytes";
                    break;
                case WWMediaText text:
                    content = "text: " + text.Text;
                    break;
                default:
                    content = message.GetType().Name;
                    break;
            }
            var from = message is WWBaseMessage sent ? sent.AppId + "/" + sent.AgentId : null;
            Schemas.TryGetValue(api, out var schema);
            Console.WriteLine("[wecom] share to chat from " + (message.AppName ?? message.AppPkg) + " (" + from + ", " + schema + "): " + content);

            void Answer(bool sentOk)
            {
                Console.WriteLine("[wecom] " + (sentOk ? "sent" : "cancelled"));
                handler?.HandleResp(new WWSimpleRespMessage(message.Type)
                {
                    ErrCode = sentOk ? ErrOk : ErrFail,
                    ErrMsg = sentOk ? null : "用户取消",
                    Transaction = message.Transaction
                });
            }
            new AlertDialog.Builder(Application.Context)
                .SetTitle("WeCom: share to chat")
                .SetMessage(content)
                .SetPositiveButton("Send", (s, e) => Answer(true))
                .SetNegativeButton("Cancel", (s, e) => Answer(false))
                .SetOnCancelListener(new CancelListener(() => Answer(false)))
                .Show();
            return true;
        }

        /// <summary>The API object createWWAPI gives: a WWAPIImpl, as IWWAPI.</summary>
        private sealed class WWAPI : WWAPIImpl, IWWAPI
        {
            public WWAPI(Context context) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
            }

            System.Collections.Generic.IList<WWAPIWWKApiAppType> IWWAPI.InstalledApiAppTypes => GetInstalledApiAppTypes();
        }

        private sealed class CancelListener : Java.Lang.Object, IDialogInterfaceOnCancelListener
        {
            private readonly Action _cancelled;

            public CancelListener(Action cancelled) => _cancelled = cancelled;

            public void OnCancel(IDialogInterface dialog) => _cancelled();
        }
    }
}
